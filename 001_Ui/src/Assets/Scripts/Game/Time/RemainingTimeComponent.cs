/*
 * Unique match timer, held both as whole seconds and as a fint, on one entity at most.
 */
using DeterministicSimulation;
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Assets.Scripts.Game.Time
{
    [Game, Unique]
    public sealed class RemainingTimeComponent : IComponent
    {
        public int RemainingSeconds;
        public fint RemainingTime;
    }
}
