/*
 * Fixed-point damage factor; the live ones multiply weapon damage, which is then rounded up.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Effect
{
    [Game]
    public sealed class DamageMultiplierComponent : IComponent
    {
        public fint Value;
    }
}
