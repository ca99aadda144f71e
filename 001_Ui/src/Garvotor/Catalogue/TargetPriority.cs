/*
 * Catalogue attribute holding one UnitTargetPriority value, which ComponentVisitor passes
 * unchanged into the entity's target priority component.
 */
using Assets.Scripts.Domain.Model;

namespace Garvotor.Catalogue
{
    public class TargetPriority : Attribute
    {
        public readonly UnitTargetPriority Value;

        public TargetPriority(UnitTargetPriority value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
