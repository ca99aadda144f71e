/*
 * Notification hooks for mission start, completion and failure; none of them take arguments.
 */
namespace Mission.Service
{
    public interface IMissionNotificationService
    {
        void MissionStarted();
        void MissionCompleted();
        void MissionFailed();
    }
}
