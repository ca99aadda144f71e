/*
 * Fixed-point extent of a target; RangeChecker uses half on each side.
 */
using Entitas;
using DeterministicSimulation;

namespace Game.Range
{
    [Game]
    public sealed class SizeComponent : IComponent
    {
        public fint Size;
    }
}
