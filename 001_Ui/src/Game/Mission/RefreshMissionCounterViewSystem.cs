/*
 * Pushes mission progress to every registered counter view when a MissionProgress component is
 * added. For each progress entity and each view it sets the progress text, plays the increase
 * effect, and calls CompleteMission when progress equals the objective.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Mission
{
    public class RefreshMissionCounterViewSystem : ReactiveSystem<GameEntity>
    {
        readonly IGroup<GameEntity> _missionProgressCounterViews;

        public RefreshMissionCounterViewSystem(Contexts contexts) : base(contexts.game)
        {
            _missionProgressCounterViews = contexts.game.GetGroup(GameMatcher.MissionProgressCounterView);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.MissionProgress.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasMissionProgress;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // List.ForEach runs once per collected progress entity.
            entities.ForEach(RefreshCounter);
        }

        void RefreshCounter(GameEntity progress)
        {
            // With no view entities registered, nothing is shown, and the change is not replayed
            // when a view registers later.
            GameEntity[] counterViews = _missionProgressCounterViews.GetEntities();
            foreach (var counterView in counterViews)
            {
                MissionProgressComponent missionProgress = progress.missionProgress;
                // Only equality counts as complete: 5 of 5 completes, but 6 of 5 does not.
                bool complete = missionProgress.Progress == missionProgress.Objective;

                counterView.missionProgressCounterView.View.SetProgress(missionProgress.Progress, missionProgress.Objective);
                // The increase effect plays on every refresh, including the first time the
                // component is added.
                counterView.missionProgressCounterView.View.ShowIncreaseProgress();
                if(complete)
                {
                    counterView.missionProgressCounterView.View.CompleteMission();
                }
            }
        }
    }
}
