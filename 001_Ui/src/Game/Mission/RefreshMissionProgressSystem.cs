/*
 * When a RefreshMissionProgress flag is added, re-reads the current mission from the use cases. It
 * then replaces the MissionProgress component on each progress entity whose stored progress
 * differs. The tracking systems raise this flag after reporting events.
 */
using System.Collections.Generic;
using Assets.Scripts.Utils;
using Entitas;
using Mission.Domain;
using Mission.Domain.UseCases;
using Utils;

namespace Game.Mission
{
    public class RefreshMissionProgressSystem : ReactiveSystem<GameEntity>
    {
        readonly MissionUseCases _missionUseCases;
        readonly IGroup<GameEntity> _missionProgressGroup;

        public RefreshMissionProgressSystem(Contexts contexts, MissionUseCases missionUseCases) : base(contexts.game)
        {
            _missionUseCases = missionUseCases;
            _missionProgressGroup = contexts.game.GetGroup(GameMatcher.MissionProgress);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.RefreshMissionProgress.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isRefreshMissionProgress;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // The flag entities themselves are not used; all progress entities are refreshed once
            // per Execute, however many flags were collected.
            Assets.Scripts.Utils.Collections.ForEach(_missionProgressGroup.GetEntities(), RefreshMissionProgress);
        }

        void RefreshMissionProgress(GameEntity entity)
        {
            // Queried once per progress entity. With no current mission the entity is left
            // unchanged.
            Maybe<CurrentMission> maybeCurrentMission = _missionUseCases.GetCurrent();

            if (!maybeCurrentMission.HasValue())
            {
                return;
            }

            CurrentMission currentMission = maybeCurrentMission.Value;
            MissionProgressComponent missionProgress = entity.missionProgress;
            // Only Progress is compared, so a change to Objective alone is not written. Stored 2/5
            // with the mission now at 3/5 is replaced with 3/5; an equal value causes no replace
            // and no component change event.
            if (currentMission.GetProgress().Progress != missionProgress.Progress)
            {
                entity.ReplaceMissionProgress(currentMission.GetProgress().Progress, currentMission.GetProgress().Objective);
            }
        }
    }
}
