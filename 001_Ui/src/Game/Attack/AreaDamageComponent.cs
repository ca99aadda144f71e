/*
 * Game-context data for an area hit: damage, fixed-point position and radius, lane, and affected
 * unit type.
 */
using Assets.Scripts.Domain.Model;
using DeterministicSimulation;
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class AreaDamageComponent : IComponent
    {
        public int Damage;
        public fint Position;
        public fint Radius;
        public int Lane;
        public UnitTargetType AffectedUnitType;
    }
}
