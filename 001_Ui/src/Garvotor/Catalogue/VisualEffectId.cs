/*
 * Catalogue attribute holding an AttackType value, which ComponentVisitor adds to the entity as
 * its self visual effect on trigger.
 */
using Model;

namespace Garvotor.Catalogue
{
    public class VisualEffectId : Attribute
    {
        public readonly AttackType Value;

        public VisualEffectId(AttackType value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
