/*
 * Catalogue attribute holding a single fint duration, built by DurationMappingFunction from the
 * "value" entry of a DURATION response.
 */
using System;
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class Duration : Attribute
    {
        public readonly fint Value;

        public Duration(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
