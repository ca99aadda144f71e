/*
 * Catalogue attribute holding one fint radius, parsed from a RADIUS response and added to the
 * entity by ComponentVisitor.
 */
using System;
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class Radius : Attribute
    {
        public readonly fint Value;

        public Radius(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
