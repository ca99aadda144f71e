/*
 * Catalogue attribute wrapping a list of category strings; it stores the given list reference and
 * passes it whole to the entity's category component.
 */
using System;
using System.Collections.Generic;

namespace Garvotor.Catalogue
{
    public class Categories : Attribute
    {
        public readonly List<string> Value;

        public Categories(List<string> value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
