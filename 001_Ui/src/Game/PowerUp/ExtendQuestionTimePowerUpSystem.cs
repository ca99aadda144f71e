/*
 * When the extend-question-time power-up is triggered, adds five to the FrozenTime of every entity
 * that has both Cooldown and CurrentQuestion. Then it logs the use with the selected level.
 */
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Data.Model.Responses;
using DeterministicSimulation;
using Entitas;
using Game.Setup;

namespace Game.PowerUp
{
    public class ExtendQuestionTimePowerUpSystem : ReactiveSystem<GameEntity>
    {
        /// <summary>
        /// Amount added per use. It is converted with fint.CreateFromInt, so it is a whole number
        /// in FrozenTime's units.
        /// </summary>
        const int TimeExtension = 5;

        readonly IGroup<GameEntity> _questionTimeGroup;
        readonly IGameplayLogger _gameplayLogger;
        readonly ISelectedLevelRepository _selectedLevelRepository;

        public ExtendQuestionTimePowerUpSystem(Contexts contexts, IGameplayLogger gameplayLogger, ISelectedLevelRepository selectedLevelRepository) : base(contexts.game)
        {
            _questionTimeGroup = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Cooldown, GameMatcher.CurrentQuestion));
            _gameplayLogger = gameplayLogger;
            _selectedLevelRepository = selectedLevelRepository;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Triggered.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isExtendQuestionTimePowerUp && entity.isTriggered;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(ExtendQuestionTime);
        }

        void ExtendQuestionTime(GameEntity gameEntity)
        {
            // With no matching entity the loop does nothing, but the use is still logged.
            GameEntity[] questionTimeEntities = _questionTimeGroup.GetEntities();
            foreach (var questionTimeEntity in questionTimeEntities)
            {
                fint frozenTime = GetFrozenTime(questionTimeEntity);
                // Uses stack: a FrozenTime of 2 becomes 7, and a missing one becomes 5.
                frozenTime += fint.CreateFromInt(TimeExtension);
                questionTimeEntity.ReplaceFrozenTime(frozenTime);
            }

            _gameplayLogger.LogPowerUpUsed(_selectedLevelRepository, PowerUpType.Extra_Time);
        }

        /// <summary>
        /// A missing FrozenTime counts as zero, so the first use adds the component with the
        /// extension alone.
        /// </summary>
        fint GetFrozenTime(GameEntity gameEntity)
        {
            return gameEntity.hasFrozenTime ? gameEntity.frozenTime.Value : fint.zero;
        }
    }
}
