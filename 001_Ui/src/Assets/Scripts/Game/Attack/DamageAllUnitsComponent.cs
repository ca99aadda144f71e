/*
 * Game component carrying damage for the units in one lane that match the affected unit type.
 */
using Assets.Scripts.Domain.Model;
using Entitas;

namespace Assets.Scripts.Game.Attack
{
    [Game]
    public sealed class DamageAllUnitsComponent : IComponent
    {
        public int Damage;
        public int Lane;
        public UnitTargetType AffectedUnitType;
    }
}
