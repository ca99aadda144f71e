/*
 * Flag set, with nothing else, on the entity that CreateStopSimulation creates.
 */
using Entitas;

namespace Assets.Scripts.Game.Simulation
{
    [Game]
    public sealed class StopSimulationComponent : IComponent { }
}
