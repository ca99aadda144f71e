/*
 * Hooks for the start and completion of a social event.
 */
namespace SocialEvent.Service
{
    public interface ISocialEventNotificationService
    {
        void EventStarted();
        void EventCompleted();
    }
}
