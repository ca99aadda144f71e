/*
 * How a unit orders its targets; TargetPrioritizer uses Closest when it is absent.
 */
using Assets.Scripts.Domain.Model;
using Entitas;

namespace Assets.Scripts.Game.Fight
{
    [Game]
    public sealed class TargetPriorityComponent : IComponent
    {
        public UnitTargetPriority Priority;
    }
}
