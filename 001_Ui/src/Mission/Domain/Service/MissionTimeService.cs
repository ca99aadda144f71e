using System;
using Domain.Repository;
using Garvotor.Time;

namespace Mission.Domain.Service
{
    /// <summary>
    /// Missions run in windows of MissionTime from the last start; a new one may start once the
    /// window is over. Failing pushes the end of the window to MissionFailureExtraTime from now.
    /// Times are in seconds.
    /// </summary>
    public class MissionTimeService : IMissionTimeService
    {
        private readonly IGameSettingsRepository _gameSettingsRepository;
        private readonly ITimeProvider _timeProvider;
        private readonly ILastMissionRepository _lastMissionRepository;

        public MissionTimeService(IGameSettingsRepository gameSettingsRepository, ITimeProvider timeProvider,
            ILastMissionRepository lastMissionRepository)
        {
            _gameSettingsRepository = gameSettingsRepository;
            _timeProvider = timeProvider;
            _lastMissionRepository = lastMissionRepository;
        }

        public void StartMission()
        {
            _lastMissionRepository.StoreStartTime(_timeProvider.GetNow());
        }

        /// <summary>
        /// Seconds left of the current window, 0 once it is over.
        /// </summary>
        public int GetRemainingTime()
        {
            var windowEnd = _lastMissionRepository.GetStartTime() + _gameSettingsRepository.Get().MissionTime;
            return (int) Math.Max(0, Math.Ceiling((windowEnd - _timeProvider.GetNow()).TotalSeconds));
        }

        public bool CanStartMission()
        {
            return GetRemainingTime() <= 0;
        }

        public void FailMission()
        {
            var settings = _gameSettingsRepository.Get();
            _lastMissionRepository.StoreStartTime(_timeProvider.GetNow() - settings.MissionTime + settings.MissionFailureExtraTime);
        }
    }
}
