/*
 * Computes a MissionProgress from an events tracker, with the same shape as the GetProgress method
 * on IMission.
 */
namespace Mission.Domain
{
    using Service;

    public interface IMissionProgressStrategy
    {
        MissionProgress GetProgress(IMissionEventsTracker tracker);
    }
}
