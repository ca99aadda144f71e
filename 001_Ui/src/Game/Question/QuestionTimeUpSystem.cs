/*
 * When an entity loses its Cooldown while still holding CurrentQuestion, the question is answered
 * with TimeUp through the context.
 */
using Assets.Scripts.Extensions;
using Entitas;
using System.Collections.Generic;

namespace Game.Question
{
    public class QuestionTimeUpSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public QuestionTimeUpSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Cooldown.Removed());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCurrentQuestion && !entity.hasCooldown;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Runs once per batch, so several cooldown removals at once give one TimeUp answer.
            _gameContext.AnswerQuestion(QuestionResult.TimeUp);
        }
    }
}
