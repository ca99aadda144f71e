/*
 * Unique input record of fixed-point seconds gathered while the game is paused.
 */
using DeterministicSimulation;
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Tick
{
    [Input, Unique]
    public sealed class PausedTimeComponent : IComponent
    {
        public fint Value;
    }
}
