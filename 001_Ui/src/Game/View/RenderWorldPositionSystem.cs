/*
 * Copies WorldPosition to the view's transform each time WorldPosition is added or replaced on an
 * entity that also has View, and also when View arrives later.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.View
{
    /// <summary>
    /// Places a view at its entity's world position.
    /// </summary>
    public class RenderWorldPositionSystem : ReactiveSystem<GameEntity>
    {
        public RenderWorldPositionSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.WorldPosition, GameMatcher.View).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasWorldPosition && entity.hasView;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Only the position is written; rotation and scale keep whatever they already were.
            entities.ForEach(entity => entity.view.GameObject.transform.position = entity.worldPosition.Value);
        }
    }
}
