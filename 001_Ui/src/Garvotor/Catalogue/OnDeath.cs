/*
 * Catalogue attribute holding one bool, which ComponentVisitor assigns to isOnDeathEffect, so a
 * false value clears the flag.
 */
namespace Garvotor.Catalogue
{
    public class OnDeath : Attribute
    {
        public readonly bool Value;

        public OnDeath(bool value)
        {
            this.Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
