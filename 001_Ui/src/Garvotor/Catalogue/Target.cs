/*
 * Catalogue attribute holding a UnitTargetType parsed from TARGET_TYPE text, which
 * ComponentVisitor adds to the entity as its target type.
 */
using Assets.Scripts.Domain.Model;

namespace Garvotor.Catalogue
{
    public class Target : Attribute
    {
        public readonly UnitTargetType Value;

        public Target(UnitTargetType value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
