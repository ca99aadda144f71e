/*
 * When a second-chance power-up entity gets Triggered, raises the unique SecondChanceActive flag
 * and logs the use together with the selected level. ResetSecondChanceSystem clears the flag again
 * when the next question arrives.
 */
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Data.Model.Responses;
using Entitas;
using Game.Setup;

namespace Game.PowerUp
{
    public class SecondChancePowerUpSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGameplayLogger _gameplayLogger;
        private readonly ISelectedLevelRepository _selectedLevelRepository;

        public SecondChancePowerUpSystem(Contexts contexts, IGameplayLogger gameplayLogger, ISelectedLevelRepository selectedLevelRepository) : base(contexts.game)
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
            // The collector catches every Triggered entity, so this keeps only second-chance
            // power-ups. Execute then runs once per batch, so two such triggers collected together
            // log a single use.
            return entity.isSecondChancePowerUp && entity.isTriggered;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            _gameContext.isSecondChanceActive = true;
            _gameplayLogger.LogPowerUpUsed(_selectedLevelRepository, PowerUpType.Second_Chance);
        }
    }
}
