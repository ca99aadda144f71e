/*
 * Catalogue attribute holding a PlacementType enum value, produced by PlacementMappingFunction
 * from the "value" text of a PLACEMENT response.
 */
using System;
using Domain.Model;

namespace Garvotor.Catalogue
{
    public class Placement : Attribute
    {
        public readonly PlacementType Value;

        public Placement(PlacementType value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
