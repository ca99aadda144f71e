/*
 * Marks an entity Dying when its Health is added or replaced with a value at or below zero. Dying
 * is only ever set here, never cleared.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Health
{
    /// <summary>
    /// Whatever has no health left is dying.
    /// </summary>
    public class DeathSystem : ReactiveSystem<GameEntity>
    {
        public DeathSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Health.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Zero counts as dead: a health of 0 out of 100 marks the entity Dying.
            return entity.hasHealth && entity.health.Value <= 0 && !entity.isDying;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(entity => entity.isDying = true);
        }
    }
}
