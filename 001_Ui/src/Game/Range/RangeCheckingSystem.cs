/*
 * Every frame, tests each entity with Position and Range against each entity with Position and
 * Size through the injected IRangeChecker. Hits are stored in EntitiesInRange, and targets of
 * either side are included.
 */
using Assets.Scripts.Utils;
using Entitas;
using System.Linq;

namespace Game.Range
{
    public class RangeCheckingSystem : IExecuteSystem
    {
        private readonly IRangeChecker _rangeChecker;
        private readonly IGroup<GameEntity> _rangedEntities;
        private readonly IGroup<GameEntity> _targets;

        public RangeCheckingSystem(Contexts contexts, IRangeChecker rangeChecker)
        {
            _rangeChecker = rangeChecker;
            _rangedEntities = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Position, GameMatcher.Range));
            _targets = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Position, GameMatcher.Size));
        }

        public void Execute()
        {
            _rangedEntities.GetEntities().ForEach(CheckEntityRange);
        }

        private void CheckEntityRange(GameEntity rangedEntity)
        {
            var targetsInRange = _targets.GetEntities().Where(target => IsInRange(rangedEntity, target)).ToList();

            // Nothing is written when no target is in range. Since RemoveEntitiesInRangeSystem
            // strips the component at cleanup, the entity then has none.
            if (targetsInRange.Count > 0)
            {
                rangedEntity.ReplaceEntitiesInRange(targetsInRange);
            }
        }

        private bool IsInRange(GameEntity rangedEntity, GameEntity target)
        {
            return _rangeChecker.IsInRange(rangedEntity, target);
        }
    }
}
