/*
 * Catalogue attribute holding one fint multiplier, which ComponentVisitor stores as the entity's
 * damage multiplier, kept apart from the base damage set by Damage.
 */
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class DamageMultiplier : Attribute
    {
        public readonly fint Value;

        public DamageMultiplier(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
