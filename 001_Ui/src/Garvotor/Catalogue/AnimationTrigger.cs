/*
 * Catalogue attribute holding one string that ComponentVisitor turns into an animation trigger on
 * the entity it builds.
 */
using System;

namespace Garvotor.Catalogue
{
    public class AnimationTrigger : Attribute
    {
        public readonly string Value;

        public AnimationTrigger(string value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
