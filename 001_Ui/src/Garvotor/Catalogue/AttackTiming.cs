/*
 * Catalogue attribute pairing a windup and a cooldown, both fint values, which ComponentVisitor
 * hands to the entity together in one AddAttackTiming call.
 */
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class AttackTiming : Attribute
    {
        public readonly fint Windup;
        public readonly fint Cooldown;

        public AttackTiming(fint windup, fint cooldown)
        {
            Windup = windup;
            Cooldown = cooldown;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
