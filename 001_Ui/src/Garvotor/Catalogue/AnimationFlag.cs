/*
 * Catalogue attribute carrying one string, which ComponentVisitor passes to the entity it builds
 * as an animator flag.
 */
using System;

namespace Garvotor.Catalogue
{
    public class AnimationFlag : Attribute
    {
        public readonly string Value;

        public AnimationFlag(string value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
