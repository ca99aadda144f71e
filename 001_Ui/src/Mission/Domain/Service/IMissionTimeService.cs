/*
 * Mission timing: start a mission, read the remaining time as an int, check whether one may start,
 * and mark a failure.
 */
namespace Mission.Domain.Service
{
    public interface IMissionTimeService
    {
        void StartMission();

        int GetRemainingTime();

        bool CanStartMission();

        void FailMission();
    }
}
