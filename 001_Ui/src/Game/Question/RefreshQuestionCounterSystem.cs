/*
 * Pushes question progress into every registered QuestionCounterView whenever the unique
 * QuestionProgress is set or replaced. CreateQuestionsSystem sets it at start, and
 * ReduceRemainingQuestionsSystem replaces it after answers.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Question 
{
    public class RefreshQuestionCounterSystem : ReactiveSystem<GameEntity> 
    {
        private readonly IGroup<GameEntity> _questionCounterGroup;

        public RefreshQuestionCounterSystem(Contexts contexts) : base(contexts.game) 
        {
            _questionCounterGroup = contexts.game.GetGroup(GameMatcher.QuestionCounterView);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.QuestionProgress.Added());
        }

        protected override bool Filter(GameEntity entity) 
        {
            return entity.hasQuestionProgress;
        }

        protected override void Execute(List<GameEntity> entities) 
        {
            entities.ForEach(RefreshCounters);
        }

        private void RefreshCounters(GameEntity questionProgressEntity) 
        {
            // A view registered after the last progress change is not updated until the next
            // change.
            foreach (var entity in _questionCounterGroup.GetEntities()) { 
                var questionProgress = questionProgressEntity.questionProgress;
                entity.questionCounterView.View.SetRemainingQuestions(questionProgress.RemainingQuestions, questionProgress.TotalQuestions);
            }
        }
    }
}
