/*
 * Every answer other than Skipped lowers the unique remaining question count by one and keeps the
 * total. Entitas collectors see a replacement as Added, which is what triggers
 * RefreshQuestionCounterSystem.
 */
using System.Collections.Generic;
using Entitas;
using Assets.Scripts.Extensions;

namespace Game.Question
{
    public class ReduceRemainingQuestionsSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public ReduceRemainingQuestionsSystem(Contexts contexts) : base(contexts.game)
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
            entities.ForEach(ReduceRemainingQuestions);
        }

        private void ReduceRemainingQuestions(GameEntity answerEntity)
        {
            if (answerEntity.answerQuestion.Result != QuestionResult.Skipped)
            {
                var entity = _gameContext.questionProgress;
                // Example: progress 10 of 10 becomes 9 of 10 after an Incorrect or TimeUp answer.
                // Each answer entity in the batch decrements separately.
                var newRemaining = entity.RemainingQuestions - 1;
                var total = entity.TotalQuestions;
                _gameContext.ReplaceQuestionProgress(newRemaining, total);
            }
        }
    }
}
