/*
 * Clears the unique CurrentQuestion when answers arrive, once per batch of answers.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Question
{
    public class RemoveCurrentQuestionOnAnswerSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public RemoveCurrentQuestionOnAnswerSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AnswerQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAnswerQuestion;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // The guard covers a question that was already removed. BaseDamageOnAnswerSystem
            // checks the same component, so its order relative to this system decides whether it
            // still sees the question.
            if (_gameContext.hasCurrentQuestion)
            {
                _gameContext.RemoveCurrentQuestion();
            }
        }
    }
}
