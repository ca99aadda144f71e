/*
 * Fixed-point length of time that a fired freeze keeps its target units frozen.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Effect
{
    [Game]
    public sealed class FreezeEffectComponent : IComponent
    {
        public fint Duration;
    }
}
