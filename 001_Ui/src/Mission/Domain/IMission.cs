/*
 * A mission exposes its ordinal and reward, and computes its progress from counts in an
 * IMissionEventsTracker that the caller supplies.
 */
namespace Mission.Domain
{
    using Service;

    public interface IMission
    {
        int GetOrdinal();
        MissionProgress GetProgress(IMissionEventsTracker missionEventsTracker);
        int GetReward();
    }
}
