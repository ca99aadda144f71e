/*
 * When an entity with SelfVisualEffectOnTrigger gains Triggered, an attack effect of its stored
 * AttackType is created on the entity's owner and parented to the owner's id. The collector
 * gathers entities as they enter the group, and Filter checks the flags and Owner again at execute
 * time, because they may have changed since collection.
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Entitas;

namespace Game.Effect.View
{
    /// <summary>
    /// A fired effect that has a visual shows it on its unit.
    /// </summary>
    public class ShowSelfVisualEffectOnTriggerSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public ShowSelfVisualEffectOnTriggerSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.SelfVisualEffectOnTrigger, GameMatcher.Triggered).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isTriggered && entity.hasSelfVisualEffectOnTrigger && entity.hasOwner;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var effect in entities)
            {
                var owner = _gameContext.GetEntityWithId(effect.owner.Id);
                // If no entity has the owner's id, the effect is skipped rather than failing.
                if (owner == null) continue;
                _gameContext.CreateAttackEffect(effect.selfVisualEffectOnTrigger.Effect, owner).AddParent(owner.id.Id);
            }
        }
    }
}
