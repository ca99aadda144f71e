/*
 * Catalogue attribute holding one fint velocity, which ComponentVisitor sets as the entity's base
 * velocity, distinct from VelocityMultiplier.
 */
using System;
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class Velocity : Attribute
    {
        public readonly fint Value;

        public Velocity(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
