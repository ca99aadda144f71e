/*
 * Catalogue attribute holding one bool, which ComponentVisitor assigns to the entity's
 * isOnAttackEffect flag, so false clears it.
 */
namespace Garvotor.Catalogue
{
    public class OnAttack : Attribute
    {
        public readonly bool Value;

        public OnAttack(bool value)
        {
            this.Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
