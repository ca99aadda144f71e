/*
 * Decides whether a mission may start, and starts it by resetting the event counters, opening a
 * new time window and recording the ordinal as both the last and the current mission. The ordinal
 * follows the last stored one, wrapping to 1 when the catalogue has no entry for the next number.
 */
using Assets.Scripts.Data.Log.Amplitude;
using Domain.Repository;
using Game.Setup;
using Mission.Domain.Service;

namespace Mission.Domain.UseCases
{
    /// <summary>
    /// Starts the mission after the last one started, going back to the first after the last of
    /// the catalogue. It needs the level that unlocks missions and a finished mission window.
    /// </summary>
    public class StartMissionUseCase
    {
        private const int FirstOrdinal = 1;

        private readonly IMissionTimeService _missionTimeService;
        private readonly ICurrentMissionRepository _currentMissionRepository;
        private readonly IMissionRepository _missionRepository;
        private readonly ILastMissionRepository _lastMissionRepository;
        private readonly IMissionEventsTracker _missionEventsTracker;
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private readonly IGameSettingsRepository _gameSettingsRepository;

        public StartMissionUseCase(IMissionTimeService missionTimeService, ICurrentMissionRepository currentMissionRepository,
            IMissionRepository missionRepository, ILastMissionRepository lastMissionRepository,
            IMissionEventsTracker missionEventsTracker, ISelectedLevelRepository selectedLevelRepository,
            IGameSettingsRepository gameSettingsRepository, IEventLogger eventLogger)
        {
            _missionTimeService = missionTimeService;
            _currentMissionRepository = currentMissionRepository;
            _missionRepository = missionRepository;
            _lastMissionRepository = lastMissionRepository;
            _missionEventsTracker = missionEventsTracker;
            _selectedLevelRepository = selectedLevelRepository;
            _gameSettingsRepository = gameSettingsRepository;
        }

        public bool CanExecute()
        {
            // All four must hold: no mission in progress, the selected level at least the
            // unlocking level, the window over, and the chosen ordinal in the catalogue; the last
            // one fails only when ordinal 1 is missing too, as with an empty catalogue.
            return !_currentMissionRepository.Get().HasValue()
                   && _selectedLevelRepository.GetLevel() >= _gameSettingsRepository.Get().MissionsAvailableAtLevel
                   && _missionTimeService.CanStartMission()
                   && _missionRepository.Get(NextOrdinal()).HasValue();
        }

        public void Execute()
        {
            if (!CanExecute()) return;

            var ordinal = NextOrdinal();
            // Counters are cleared before the window opens so progress counts only events from
            // this start; once the current ordinal is stored last, CanExecute returns false until
            // the mission is completed or failed.
            _missionEventsTracker.Clear();
            _missionTimeService.StartMission();
            _lastMissionRepository.StoreOrdinal(ordinal);
            _currentMissionRepository.Store(ordinal);
        }

        private int NextOrdinal()
        {
            // Example: a last ordinal of 3 with entries 1 to 3 gives 4, which is not found, so 1
            // is used; before any mission the stored 0 gives 1.
            var next = _lastMissionRepository.GetOrdinal() + 1;
            return _missionRepository.Get(next).HasValue() ? next : FirstOrdinal;
        }
    }
}
