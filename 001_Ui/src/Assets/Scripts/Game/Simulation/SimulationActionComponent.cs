/*
 * Carries one SimulationAction on an entity; SimulationAction has no members.
 */
using Entitas;

namespace Assets.Scripts.Game.Simulation
{
    [Game]
    public sealed class SimulationActionComponent : IComponent
    {
        public SimulationAction action;
    }
}
