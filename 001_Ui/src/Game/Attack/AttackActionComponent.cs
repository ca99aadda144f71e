/*
 * Game-context data for one attack: fixed-point delay, damage, affected target type and target
 * entity id.
 */
using Assets.Scripts.Domain.Model;
using DeterministicSimulation;
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class AttackActionComponent : IComponent
    {
        public fint Delay;
        public int Damage;
        public UnitTargetType AffectedTargetType;
        public long TargetId;
    }
}
