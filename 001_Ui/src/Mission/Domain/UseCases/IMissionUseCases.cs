/*
 * Mission flow entry points; CompleteCurrent is asynchronous and emits an int through UniRx, and
 * GetCurrent returns a Maybe for when there is no current mission.
 */
namespace Mission.Domain.UseCases
{
    using UniRx;
    using Utils;

    public interface IMissionUseCases
    {
        void Start();

        IObservable<int> CompleteCurrent();

        void FailCurrent();

        Maybe<CurrentMission> GetCurrent();

        bool CanStartMission();
    }
}
