/*
 * Front for the mission operations, handing each to the use case that does it: starting and the
 * start check to StartMissionUseCase, completing and failing to EndCurrentMissionUseCase, reading
 * to GetCurrentMissionUseCase.
 */
using UniRx;
using Utils;

namespace Mission.Domain.UseCases
{
    public class MissionUseCases : IMissionUseCases
    {
        private readonly StartMissionUseCase _startMission;
        private readonly GetCurrentMissionUseCase _getCurrentMission;
        private readonly EndCurrentMissionUseCase _endCurrentMission;

        public MissionUseCases(StartMissionUseCase startMission, GetCurrentMissionUseCase getCurrentMission,
            EndCurrentMissionUseCase endCurrentMission)
        {
            _startMission = startMission;
            _getCurrentMission = getCurrentMission;
            _endCurrentMission = endCurrentMission;
        }

        public void Start()
        {
            // Does nothing when CanStartMission would return false, because the start use case
            // checks its own conditions.
            _startMission.Execute();
        }

        public IObservable<int> CompleteCurrent()
        {
            // The mission is cleared only when the returned observable emits, so it has to be
            // subscribed for the mission to end.
            return _endCurrentMission.Complete();
        }

        public void FailCurrent()
        {
            _endCurrentMission.Fail();
        }

        public Maybe<CurrentMission> GetCurrent()
        {
            return _getCurrentMission.Execute();
        }

        public bool CanStartMission()
        {
            return _startMission.CanExecute();
        }
    }
}
