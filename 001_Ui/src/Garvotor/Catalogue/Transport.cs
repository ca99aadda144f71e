/*
 * Catalogue attribute holding a UnitTransportType; ComponentVisitor reduces it to the entity's
 * isFlying flag, which is true only for Flying.
 */
using Assets.Scripts.Domain.Model;

namespace Garvotor.Catalogue
{
    public class Transport : Attribute
    {
        public readonly UnitTransportType Value;

        public Transport(UnitTransportType value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
