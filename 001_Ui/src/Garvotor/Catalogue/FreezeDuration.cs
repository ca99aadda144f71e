/*
 * Catalogue attribute holding one fint, which ComponentVisitor passes to the entity it builds as a
 * freeze effect.
 */
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class FreezeDuration : Attribute
    {
        public readonly fint Value;

        public FreezeDuration(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
