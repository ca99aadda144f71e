/*
 * Spawn data: unit code and level, how many to make, and a fixed-point position offset.
 */
using DeterministicSimulation;
using Entitas;

namespace Game.Effect
{
    [Game]
    public sealed class SpawnUnitEffectComponent : IComponent
    {
        public string Code;
        public int Quantity;
        public int Level;
        public fint Offset;
    }
}
