using Mission.Domain.Service;

namespace Mission.Domain
{
    /// <summary>
    /// The mission in progress, read live: its progress comes from the tracker and its failure from
    /// the mission time at each call.
    /// </summary>
    public class CurrentMission
    {
        private readonly IMission _mission;
        private readonly IMissionEventsTracker _missionEventsTracker;
        private readonly IMissionTimeService _missionTimeService;

        public CurrentMission(IMission mission, IMissionEventsTracker missionEventsTracker, IMissionTimeService missionTimeService)
        {
            _mission = mission;
            _missionEventsTracker = missionEventsTracker;
            _missionTimeService = missionTimeService;
        }

        public int GetOrdinal()
        {
            return _mission.GetOrdinal();
        }

        public MissionProgress GetProgress()
        {
            return _mission.GetProgress(_missionEventsTracker);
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
