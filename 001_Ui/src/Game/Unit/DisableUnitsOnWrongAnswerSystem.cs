/*
 * Reacts to each new AnswerQuestion and acts only when its result is Incorrect or TimeUp. The
 * category it matches comes from the context's current question, not from the answer entity. The
 * unit group leaves out enemies and units already disabled, so a unit is knocked out at most once,
 * and later wrong answers pass over it.
 */
using System.Collections.Generic;
using Entitas;
using Game.Question;

namespace Game.Unit
{
    /// <summary>
    /// A wrong or timed-out answer knocks out the player's units of the question's category for
    /// the rest of the match: they no longer attack, and their power-ups stay off.
    /// </summary>
    public class DisableUnitsOnWrongAnswerSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _units;

        public DisableUnitsOnWrongAnswerSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _units = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Category)
                .NoneOf(GameMatcher.Enemy, GameMatcher.Disabled));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AnswerQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAnswerQuestion && (entity.answerQuestion.Result == QuestionResult.Incorrect ||
                                                entity.answerQuestion.Result == QuestionResult.TimeUp);
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // With no current question there is no category to match, so no unit is disabled.
            if (!_gameContext.hasCurrentQuestion) return;
            var category = _gameContext.currentQuestion.Category;
            foreach (var unit in _units.GetEntities())
            {
                // A unit can hold several categories, and any one of them matching the question is
                // enough.
                if (!unit.category.Values.Contains(category)) continue;
                unit.isDisabled = true;
                // Clearing Ready as well stops a unit that was already ready from attacking on
                // this question.
                unit.isReady = false;
            }
        }
    }
}
