/*
 * Fixed-point radius; together with BaseDamage and Triggered it makes a damaging aura fire.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class RadiusComponent : IComponent
    {
        public fint Value;
    }
}
