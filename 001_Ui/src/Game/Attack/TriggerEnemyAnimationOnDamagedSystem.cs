/*
 * Turns each newly damaged unit into an animation request. For every collected entity that still
 * has Damaged and an Id when the batch runs, it spawns a separate entity owned by that unit,
 * carrying the "Special2" animation trigger.
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Assets.Scripts.Utils;
using Entitas;

namespace Game.Attack
{
    public class TriggerEnemyAnimationOnDamagedSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext _gameContext;
        readonly IGroup<GameEntity> _enemyUnits;

        public TriggerEnemyAnimationOnDamagedSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Damaged, GroupEvent.Added);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDamaged && entity.hasId;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(AnimateUnit);
        }

        private void AnimateUnit(GameEntity unitEntity)
        {
            // The request lives on its own entity, linked by owner, so none of the damaged unit's
            // components are touched. The new entity is marked both triggered and destroying in
            // one step.
            GameEntity animationEntity = _gameContext.CreateEntityWithOwner(unitEntity);
            animationEntity.AddAnimationTrigger("Special2");
            animationEntity.isTriggered = true;
            animationEntity.isDestroying = true;
        }
    }
}
