/*
 * Catalogue attribute holding one fint travel time; ComponentVisitor stores it under the entity's
 * attack delay component, not under a travel-time one.
 */
using System;
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class ProjectileTravelTime : Attribute
    {
        public readonly fint Value;

        public ProjectileTravelTime(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
