/*
 * Copies Health to the HealthBar view of each entity that holds both, whenever either component is
 * added or replaced.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.HealthBar
{
    /// <summary>
    /// Shows a unit's health on its own health bar whenever either changes.
    /// </summary>
    public class UpdateHealthBarValueSystem : ReactiveSystem<GameEntity>
    {
        public UpdateHealthBarValueSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Health, GameMatcher.HealthBar).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Both components are checked again because either may have been removed after
            // collection.
            return entity.hasHealth && entity.hasHealthBar;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                // The collector keeps each entity once, so an entity changed twice in a frame is
                // updated once, with its latest health.
                var view = entity.healthBar.HealthBarView;
                view.SetMaxValue(entity.health.MaxHealth);
                view.SetValue(entity.health.Value);
            }
        }
    }
}
