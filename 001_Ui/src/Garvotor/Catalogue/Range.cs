/*
 * Catalogue attribute holding one fint range, parsed from a RANGE response and added to the
 * entity's range component by ComponentVisitor.
 */
using System;
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class Range : Attribute
    {
        public readonly fint Value;

        public Range(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
