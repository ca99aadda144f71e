/*
 * Holds the default profile name used by the optional parameters of INotificationManager; because
 * it is a const, its value is copied into calling code at compile time.
 */
namespace Notification
{
    public static class NotificationProfile
    {
        public const string TurboProfile = "triviacrackadventure";
    }
}
