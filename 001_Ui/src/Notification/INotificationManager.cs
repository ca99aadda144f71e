/*
 * Declares local notification handling: post a notification now, schedule one after a delay,
 * cancel or hide one by id, hide all, and reset badges. Every post and schedule overload takes an
 * int id, the same key that CancelLocalNotification and HideNotification accept.
 */
namespace Notification
{
    using System.Collections.Generic;

    public interface INotificationManager
    {
        void Initialize();

        /// <summary>
        /// Optional parameters default to no user data, the NotificationProfile.TurboProfile
        /// profile and a badge number of 1. Default values are compiled into each call site, so
        /// callers keep whatever value was in place when they were compiled.
        /// </summary>
        void PostLocalNotification(
            string title, string text, int id,
            IDictionary<string, string> userData = null,
            string notificationProfile = NotificationProfile.TurboProfile,
            int badgeNumber = 1
        );

        void PostLocalNotification(
            string text, int id,
            IDictionary<string, string> userData = null,
            string notificationProfile = NotificationProfile.TurboProfile,
            int badgeNumber = 1
        );

        /// <summary>
        /// Both schedule overloads take the delay in seconds as their first argument.
        /// </summary>
        void ScheduleLocalNotification(
            int triggerInSeconds, string text, int id,
            IDictionary<string, string> userData = null,
            string notificationProfile = NotificationProfile.TurboProfile,
            int badgeNumber = 1
        );

        void ScheduleLocalNotification(
            int triggerInSeconds, string title, string text, int id,
            IDictionary<string, string> userData = null,
            string notificationProfile = NotificationProfile.TurboProfile,
            int badgeNumber = 1
        );

        void CancelLocalNotification(int id);

        void HideAllNotifications();

        void HideNotification(int id);

        void ResetBadges();
    }
}
