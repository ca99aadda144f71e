/*
 * When a skip-question power-up entity gets Triggered, answers the current question with a Skipped
 * result through the game context. It also logs the power-up use together with the selected level.
 */
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Extensions;
using Data.Model.Responses;
using Entitas;
using Game.Question;
using Game.Setup;

namespace Game.PowerUp.SkipQuestion
{
    [Game]
    public class SkipQuestionPowerUpSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGameplayLogger _gameplayLogger;
        private readonly ISelectedLevelRepository _selectedLevelRepository;

        public SkipQuestionPowerUpSystem(Contexts contexts, IGameplayLogger gameplayLogger, ISelectedLevelRepository selectedLevelRepository) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _gameplayLogger = gameplayLogger;
            _selectedLevelRepository = selectedLevelRepository;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Triggered.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // The Triggered collector also catches other power-ups, and this check keeps only
            // skip-question ones.
            return entity.isTriggered && entity.isSkipQuestionPowerUp;
        }

        /// <summary>
        /// Runs once per batch of matching triggers. Several skip triggers collected together
        /// therefore answer and log only once.
        /// </summary>
        protected override void Execute(List<GameEntity> entities)
        {
            _gameContext.AnswerQuestion(QuestionResult.Skipped);
            _gameplayLogger.LogPowerUpUsed(_selectedLevelRepository, PowerUpType.Skip_Question);
        }
    }
}
