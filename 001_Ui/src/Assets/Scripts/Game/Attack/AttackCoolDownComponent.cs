/*
 * Game component holding an attack cooldown's current time as a deterministic fint.
 */
using DeterministicSimulation;
using Entitas;

namespace Assets.Scripts.Game.Attack
{
    [Game]
    public sealed class AttackCoolDownComponent : IComponent
    {
        public fint CurrentTime;
    }
}
