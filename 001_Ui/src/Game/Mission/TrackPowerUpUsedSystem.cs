/*
 * Reports each triggered power-up to the mission tracker according to its type flag, then requests
 * a mission progress refresh.
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Data.Model.Responses;
using Entitas;
using Game.PowerUp;
using Mission.Domain.Service;

namespace Game.Mission
{
    public class TrackPowerUpUsedSystem : ReactiveSystem<GameEntity>
    {
        readonly MissionEventsTracker _missionEventsTracker;
        readonly GameContext _gameContext;

        public TrackPowerUpUsedSystem(Contexts contexts, MissionEventsTracker missionEventsTracker) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _missionEventsTracker = missionEventsTracker;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Triggered.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Triggered is also read by other power-up systems; hasPowerUp limits this system to
            // power-up entities.
            return entity.isTriggered && entity.hasPowerUp;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(Track);
        }

        void Track(GameEntity entity)
        {
            // The checks are independent, so an entity with several type flags reports each one.
            // An entity with none reports nothing, but the refresh below still runs.
            if (entity.isBombPowerUp)
            {
                _missionEventsTracker.PowerUpUsed(PowerUpType. Bomb);
            }

            if (entity.isSkipQuestionPowerUp)
            {
                // The flags map to PowerUpType as follows: SkipQuestion to Skip_Question,
                // ExtendQuestionTime to Extra_Time and SecondChance to Second_Chance.
                _missionEventsTracker.PowerUpUsed(PowerUpType.Skip_Question);
            }

            if (entity.isExtendQuestionTimePowerUp)
            {
                _missionEventsTracker.PowerUpUsed(PowerUpType.Extra_Time);
            }

            if (entity.isSecondChancePowerUp)
            {
                _missionEventsTracker.PowerUpUsed(PowerUpType.Second_Chance);
            }

            _gameContext.RefreshMissionProgress();
        }
    }
}
