/*
 * Game-context component holding one fixed-point (fint) attack delay value.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class AttackDelayComponent : IComponent
    {
        public fint Value;
    }
}
