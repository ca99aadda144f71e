/*
 * Component holding an entity's fixed-point reach, sign-flipped for enemies by RangeChecker.
 */
using Entitas;
using DeterministicSimulation;

namespace Game.Range
{
    [Game]
    public sealed class RangeComponent : IComponent
    {
        public fint Range;
    }
}
