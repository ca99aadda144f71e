/*
 * Refreshes the ready indicator and power-up link of every base that has an owner. Any entity that
 * passes the filter triggers a full pass over all such bases: a new current question, a
 * DamageAction, an incorrect or timed-out answer, or a triggered skip-question power-up. The
 * collected entity itself is never read.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Game.Question;

namespace Game.Base
{
    public class RenderReadyBaseSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext _gameContext;
        readonly IGroup<GameEntity> _unitBaseGroup;

        public RenderReadyBaseSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _unitBaseGroup = _gameContext.GetGroup(Matcher<GameEntity>.AllOf(GameMatcher.UnitBaseView, GameMatcher.Owner));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(Matcher<GameEntity>
                .AnyOf(GameMatcher.CurrentQuestion, GameMatcher.AnswerQuestion, GameMatcher.DamageAction,
                    GameMatcher.Triggered), GroupEvent.Added);
        }

        protected override bool Filter(GameEntity entity)
        {
            // Answer entities pass only for wrong or timed-out results, and triggered entities
            // pass only when they are skip-question power-ups. Every other entity the collector
            // matches passes.
            if (entity.hasAnswerQuestion)
            {
                QuestionResult result = entity.answerQuestion.Result;
                return result == QuestionResult.Incorrect || result == QuestionResult.TimeUp;
            }

            if (entity.isTriggered)
            {
                return entity.isSkipQuestionPowerUp;
            }

            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(RenderReadyBases);
        }

        private void RenderReadyBases(GameEntity currentQuestionEntity)
        {
            bool hasCurrentQuestion = _gameContext.hasCurrentQuestion;
            // With no current question, hasCurrentQuestion alone makes ready false, whatever the
            // category value is.
            string currentQuestionCategory = hasCurrentQuestion ? 
                _gameContext.currentQuestion.Category : 
                string.Empty;

            foreach (GameEntity unitBase in _unitBaseGroup.GetEntities())
            {
                GameEntity ownedUnit = _gameContext.GetEntityWithId(unitBase.owner.Id);

                // Bases whose owner id resolves to no entity, or to an entity without categories,
                // keep their previous indicator and link state.
                if (ownedUnit == null || !ownedUnit.hasCategory)
                {
                    continue;
                }

                bool ready = !ownedUnit.isDisabled && hasCurrentQuestion &&
                             ownedUnit.category.Values.Contains(currentQuestionCategory);

                unitBase.unitBaseView.View.SetReady(ready);
                // Power-up slots are numbered one above the base index: base index 0 checks
                // power-ups in slot 1. The link shows if any power-up in that slot is not
                // disabled.
                unitBase.unitBaseView.View.ShowPowerUpLink(IsPowerUpEnabled(unitBase.unitBase.Index.Index + 1));
            }
        }

        private bool IsPowerUpEnabled(int slot)
        {
            return _gameContext.GetEntitiesWithPowerUp(slot).Any(entity => !entity.isDisabled);
        }
    }
}
