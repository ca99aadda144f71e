/*
 * Game component holding a single fixed-point fint value.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Effect
{
    [Game]
    public sealed class VelocityMultiplierComponent : IComponent
    {
        public fint Value;
    }
}
