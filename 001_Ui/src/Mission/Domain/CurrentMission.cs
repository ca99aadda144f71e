using Mission.Domain.Service;

namespace Mission.Domain
{
    /// <summary>
    /// The mission in progress as read when it was got: its progress is taken from the tracker then,
    /// so a popup built after the mission ends (and the tracker is cleared) still shows it; its
    /// failure comes from the mission time at each call.
    /// </summary>
    public class CurrentMission
    {
        private readonly IMission _mission;
        private readonly MissionProgress _progress;
        private readonly IMissionTimeService _missionTimeService;

        public CurrentMission(IMission mission, IMissionEventsTracker missionEventsTracker, IMissionTimeService missionTimeService)
        {
            _mission = mission;
            _progress = mission.GetProgress(missionEventsTracker);
            _missionTimeService = missionTimeService;
        }

        public int GetOrdinal()
        {
            return _mission.GetOrdinal();
        }

        public MissionProgress GetProgress()
        {
            return _progress;
        }

        public bool IsCompleted()
        {
            return GetProgress().IsCompleted();
        }

        /// <summary>
        /// Failed once its time is up without the objective reached.
        /// </summary>
        public bool IsFailed()
        {
            return !IsCompleted() && _missionTimeService.GetRemainingTime() <= 0;
        }
    }
}
