/*
 * When the match ends, hides the out-of-questions warning on every registered question counter
 * view.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Question 
{
    public class HideQuestionCounterSystem : ReactiveSystem<GameEntity> 
    {
        private readonly IGroup<GameEntity> _questionCounterGroup;

        public HideQuestionCounterSystem(Contexts contexts) : base(contexts.game) 
        {
            _questionCounterGroup = contexts.game.GetGroup(GameMatcher.QuestionCounterView);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context) {
            return context.CreateCollector(GameMatcher.MatchEnded.Added());
        }

        protected override bool Filter(GameEntity entity) 
        {
            // Any entity gaining MatchEnded qualifies; Execute ignores the collected entities and
            // acts only on the counter group.
            return true;
        }

        protected override void Execute(List<GameEntity> entities) 
        {
            foreach (var entity in _questionCounterGroup.GetEntities()) {
                // Needs each view's Start to have run, since the warning object is created there.
                entity.questionCounterView.View.ShowOutOfQuestionWarning(false);
            }
        }
    }
}
