/*
 * Game component holding remaining frozen time, counted down by FrozenTimeSystem.
 */
using Entitas;
using DeterministicSimulation;

namespace Game.Question
{
    [Game]
    public sealed class FrozenTimeComponent : IComponent
    {
        public fint Value;
    }
}
