/*
 * Groups the mission tracking systems into one feature. The three trackers run before
 * RefreshMissionProgressSystem, so refresh flags they raise are handled later in the same pass.
 */
using Entitas;
using Mission.Domain.Service;
using Mission.Domain.UseCases;

namespace Game.Mission
{
    public sealed class TrackMissionProgressSystems : Feature
    {
        public TrackMissionProgressSystems(Contexts contexts, MissionEventsTracker missionEventsTracker, MissionUseCases missionUseCases)
        {
            Add(new TrackBossDeathSystem(contexts, missionEventsTracker));
            Add(new TrackCorrectAnswerSystem(contexts, missionEventsTracker));
            Add(new TrackPowerUpUsedSystem(contexts, missionEventsTracker));
            Add(new RefreshMissionProgressSystem(contexts, missionUseCases));
        }
    }
}
