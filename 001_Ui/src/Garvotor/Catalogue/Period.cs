/*
 * Catalogue attribute holding one fint period, parsed from the "value" entry of a PERIOD response
 * and passed to the entity by ComponentVisitor.
 */
using System;
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class Period : Attribute
    {
        public readonly fint Value;

        public Period(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
