using Assets.Scripts.Data.Log.Amplitude;
using Domain.UseCase;
using Mission.Domain.Service;
using UniRx;

namespace Mission.Domain.UseCases
{
    /// <summary>
    /// Ends the current mission: completing pays its reward, failing delays the next mission.
    /// </summary>
    public class EndCurrentMissionUseCase
    {
        private readonly ICurrentMissionRepository _currentMissionRepository;
        private readonly IMissionTimeService _missionTimeService;
        private readonly IModifyCoinsUseCase _modifyCoinsUseCase;
        private readonly IMissionRepository _missionRepository;
        private readonly IMissionEventsTracker _missionEventsTracker;

        public EndCurrentMissionUseCase(ICurrentMissionRepository currentMissionRepository,
            IMissionTimeService missionTimeService, IModifyCoinsUseCase modifyCoinsUseCase,
            IMissionRepository missionRepository, IEventLogger eventLogger, IMissionEventsTracker missionEventsTracker)
        {
            _currentMissionRepository = currentMissionRepository;
            _missionTimeService = missionTimeService;
            _modifyCoinsUseCase = modifyCoinsUseCase;
            _missionRepository = missionRepository;
            _missionEventsTracker = missionEventsTracker;
        }

        /// <summary>
        /// Emits the player's coins once the reward is earned; only then is the mission ended, so
        /// after a failed request it can be completed again.
        /// </summary>
        public IObservable<int> Complete()
        {
            var ordinal = _currentMissionRepository.Get();
            var reward = ordinal.HasValue() ? _missionRepository.Get(ordinal.Value).Map(mission => mission.GetReward()).ValueOrDefault(0) : 0;
            return _modifyCoinsUseCase.EarnCoins(reward).Do(_ => Clear());
        }

        public void Fail()
        {
            Clear();
            _missionTimeService.FailMission();
        }

        private void Clear()
        {
            _currentMissionRepository.Clear();
            _missionEventsTracker.Clear();
        }
    }
}
