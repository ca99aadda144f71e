/*
 * Cleanup step that strips EntitiesInRange from every entity at the end of each frame, so range
 * results last one frame.
 */
using Assets.Scripts.Extensions;
using Assets.Scripts.Utils;
using Entitas;

namespace Game.Range
{
    public class RemoveEntitiesInRangeSystem : ICleanupSystem
    {
        private readonly IGroup<GameEntity> _collisions;

        public RemoveEntitiesInRangeSystem(Contexts contexts)
        {
            _collisions = contexts.game.GetGroup(GameMatcher.EntitiesInRange);
        }

        public void Cleanup()
        {
            _collisions.GetEntities().ForEach(collision => collision.RemoveEntitiesInRange());
        }
    }
}
