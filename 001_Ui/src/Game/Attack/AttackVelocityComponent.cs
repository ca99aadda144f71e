/*
 * Weapon attack speed in fint; reset to one, then multiplied, every frame.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class AttackVelocityComponent : IComponent
    {
        public fint Value;
    }
}
