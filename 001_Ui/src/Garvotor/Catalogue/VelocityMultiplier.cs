/*
 * Catalogue attribute holding one fint multiplier, which ComponentVisitor adds as the entity's
 * velocity multiplier, kept apart from the base Velocity.
 */
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class VelocityMultiplier : Attribute
    {
        public readonly fint Value;

        public VelocityMultiplier(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
