/*
 * Builds the mission in progress from the stored ordinal, the catalogue, the event counters and
 * the mission clock. Progress is read from the tracker when Execute runs, so a caller wanting
 * fresh counts calls Execute again.
 */
using Mission.Domain.Service;
using Utils;

namespace Mission.Domain.UseCases
{
    public class GetCurrentMissionUseCase
    {
        private readonly ICurrentMissionRepository _currentMissionRepository;
        private readonly IMissionTimeService _missionTimeService;
        private readonly IMissionEventsTracker _missionEventsTracker;
        private readonly IMissionRepository _missionRepository;

        public GetCurrentMissionUseCase(ICurrentMissionRepository currentMissionRepository,
            IMissionTimeService missionTimeService, IMissionEventsTracker missionEventsTracker,
            IMissionRepository missionRepository)
        {
            _currentMissionRepository = currentMissionRepository;
            _missionTimeService = missionTimeService;
            _missionEventsTracker = missionEventsTracker;
            _missionRepository = missionRepository;
        }

        /// <summary>
        /// None when no mission was started or its ordinal is not in the catalogue.
        /// </summary>
        public Maybe<CurrentMission> Execute()
        {
            var ordinal = _currentMissionRepository.Get();
            if (!ordinal.HasValue()) return Maybe<CurrentMission>.None();

            // A stored ordinal missing from the catalogue gives None but stays stored, and
            // StartMissionUseCase will not start a new mission while a current ordinal exists.
            return _missionRepository.Get(ordinal.Value)
                .Map(mission => new CurrentMission(mission, _missionEventsTracker, _missionTimeService));
        }
    }
}
