/*
 * Effective speed: the base velocity scaled by the active multipliers.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Velocity
{
    [Game]
    public sealed class VelocityComponent : IComponent
    {
        public fint Value;
    }
}
