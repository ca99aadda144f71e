/*
 * Reports a boss kill to the mission events tracker for each entity that becomes both Dying and
 * Enemy, then requests a mission progress refresh through the context. Any entity with both flags
 * counts as a boss here.
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Entitas;
using Mission.Domain.Service;

namespace Game.Mission
{
    public class TrackBossDeathSystem : ReactiveSystem<GameEntity>
    {
        readonly MissionEventsTracker _missionEventsTracker;
        readonly GameContext _gameContext;

        public TrackBossDeathSystem(Contexts contexts, MissionEventsTracker missionEventsTracker) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _missionEventsTracker = missionEventsTracker;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // The collector picks up an entity when it comes to match both flags. Filter checks
            // them again because they may change before Execute.
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Dying, GameMatcher.Enemy).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDying && entity.isEnemy;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(Track);
        }

        void Track(GameEntity entity)
        {
            _missionEventsTracker.BossKilled();
            // The refresh is requested once per entity, so two enemies dying in the same pass
            // request it twice.
            _gameContext.RefreshMissionProgress();
        }
    }
}
