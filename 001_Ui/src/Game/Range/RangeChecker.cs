/*
 * One-dimensional test of whether a source's range span overlaps a target's extent, which is the
 * target position plus or minus half its size. The span points toward negative positions for
 * enemies, and an entity never counts itself.
 */
using DeterministicSimulation;

namespace Game.Range
{
    public class RangeChecker : IRangeChecker
    {
        public bool IsInRange(GameEntity source, GameEntity target)
        {
            if (source == target)
            {
                return false;
            }

            var sourcePosition = source.position.Value;
            var sourceRange = GetRange(source);
            var targetPosition = target.position.Value;
            var targetSize = target.size.Size * fint.half;
            var sourceRangeMin = sourceRange.raw > 0 ? sourcePosition + sourceRange : sourcePosition;
            var sourceRangeMax = sourceRange.raw < 0 ? sourcePosition + sourceRange : sourcePosition;

            // Example: a source at 0 with range 5 spans 0..5. A target at 4 of size 2 covers 3..5,
            // so the result is true; a target at 10 covers 9..11, so it is false.
            return sourceRangeMin >= targetPosition - targetSize && sourceRangeMax <= targetPosition + targetSize;
        }

        private fint GetRange(GameEntity source)
        {
            var sourceRange = source.range.Range;
            return source.isEnemy ? fint.CreateFromInt(-1) * sourceRange : sourceRange;
        }
    }
}
