/*
 * Speed before multipliers, from which ComputeVelocitySystem derives Velocity.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Velocity
{
    [Game]
    public sealed class BaseVelocityComponent : IComponent
    {
        public fint Value;
    }
}
