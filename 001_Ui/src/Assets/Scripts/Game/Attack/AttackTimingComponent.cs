/*
 * Game component holding an attack's wind-up and cooldown times, both as fint.
 */
using DeterministicSimulation;
using Entitas;

namespace Assets.Scripts.Game.Attack
{
    [Game]
    public sealed class AttackTimingComponent : IComponent
    {
        public fint WindUp;
        public fint CoolDown;
    }
}
