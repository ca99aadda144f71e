/*
 * Game component holding an attack wind-up's current time as a fint.
 */
using DeterministicSimulation;
using Entitas;

namespace Assets.Scripts.Game.Attack
{
    [Game]
    public sealed class AttackWindUpComponent : IComponent
    {
        public fint CurrentTime;
    }
}
