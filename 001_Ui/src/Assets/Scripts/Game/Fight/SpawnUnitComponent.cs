/*
 * Command to spawn one unit on a side, lane and line position; PlayCard creates it for one frame.
 */
using DeterministicSimulation;
using Domain.Model;
using Entitas;

namespace Assets.Scripts.Game.Fight
{
    [Game]
    public sealed class SpawnUnitComponent : IComponent
    {
        public ISimulationUnit SimulationUnit;
        public bool Enemy;
        public int Lane;
        public fint Position;
    }
}
