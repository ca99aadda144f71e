/*
 * When a new current question appears, re-evaluates every power-up that has categories. A power-up
 * stays enabled only if its category list contains the question's category and its owner, if any,
 * is not disabled. Otherwise it is flagged Disabled. The flag is rewritten on every question, so a
 * power-up disabled for one question is enabled again by a later matching one.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Extensions;
using Assets.Scripts.Utils;
using Entitas;

namespace Game.Question
{
    public class EnablePowerUpsOnQuestionSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _powerUps;
        private readonly GameContext _gameContext;

        public EnablePowerUpsOnQuestionSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _powerUps = _gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.PowerUp, GameMatcher.Category));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.CurrentQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCurrentQuestion;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var currentQuestionCategory = _gameContext.currentQuestion.Category;

            _powerUps.GetEntities().ForEach(entity =>
            {
                EnablePowerUp(entity, currentQuestionCategory);
            });
        }

        private void EnablePowerUp(GameEntity powerUpEntity, string questionCategory)
        {
            var hasCategory = powerUpEntity.category.Values.Contains(questionCategory);
            powerUpEntity.isDisabled = !hasCategory || IsPowerUpOwnerDisabled(powerUpEntity);
        }

        private bool IsPowerUpOwnerDisabled(GameEntity powerUpEntity)
        {
            // A power-up with no Owner, or whose owner id no longer finds an entity, is judged by
            // category alone.
            if (!powerUpEntity.hasOwner)
            {
                return false;
            }

            var owner = _gameContext.GetEntityWithId(powerUpEntity.owner.Id);
            return owner != null && owner.isDisabled;
        }
    }
}
