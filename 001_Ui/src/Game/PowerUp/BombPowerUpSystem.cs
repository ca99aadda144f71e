/*
 * When a bomb power-up entity is triggered, disables one randomly chosen answer that is neither
 * correct nor already disabled. Then it logs the power-up use with the selected level.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Data.Model.Responses;
using Entitas;
using Game.Setup;

namespace Game.PowerUp
{
    public class BombPowerUpSystem : ReactiveSystem<GameEntity>
    {
        readonly IGroup<GameEntity> _incorrectAnswersGroup;
        readonly Random _random;
        readonly IGameplayLogger _gameplayLogger;
        readonly ISelectedLevelRepository _selectedLevelRepository;

        public BombPowerUpSystem(Contexts contexts, IGameplayLogger gameplayLogger, ISelectedLevelRepository selectedLevelRepository) : base(contexts.game)
        {
            // Disabled answers leave this group, so each further bomb picks only among the answers
            // still enabled.
            _incorrectAnswersGroup = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Answer).NoneOf(GameMatcher.Correct, GameMatcher.Disabled));
            // One Random per system instance, seeded by the runtime, so the picks are not
            // reproducible between runs.
            _random = new Random();
            _gameplayLogger = gameplayLogger;
            _selectedLevelRepository = selectedLevelRepository;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Triggered.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isTriggered && entity.isBombPowerUp;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(ApplyPowerUp);
        }

        void ApplyPowerUp(GameEntity powerUpEntity)
        {
            GameEntity[] incorrectAnswers = _incorrectAnswersGroup.GetEntities();
            // With no eligible answers left, nothing is disabled, but the use is still logged.
            if (incorrectAnswers.Length > 0)
            {
                // Next(n) returns 0 to n-1, so with three eligible answers the index is 0, 1 or 2,
                // each equally likely.
                incorrectAnswers[_random.Next(incorrectAnswers.Length)].isDisabled = true;
            }

            _gameplayLogger.LogPowerUpUsed(_selectedLevelRepository, PowerUpType.Bomb);
        }
    }
}
