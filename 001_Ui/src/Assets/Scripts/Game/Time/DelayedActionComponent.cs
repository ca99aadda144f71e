/*
 * Pairs a DelayedAction with its delay; CreateDelayedAction puts each pair on a new entity.
 */
using DeterministicSimulation;
using Entitas;

namespace Assets.Scripts.Game.Time
{
    [Game]
    public sealed class DelayedActionComponent : IComponent
    {
        public fint Delay;
        public DelayedAction Action;
    }
}
