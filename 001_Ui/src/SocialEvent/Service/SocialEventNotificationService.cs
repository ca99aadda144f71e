/*
 * Schedules three event reminders from the event's remaining time when the event starts, and
 * cancels all three when it completes. Each type maps to a fixed id, so starting again replaces
 * the pending reminders.
 */
using Assets.Scripts.Localization;
using Garvotor.Time;
using Notification;
using SocialEvent.UseCases;

namespace SocialEvent.Service
{
    /// <summary>
    /// Reminders of a running event: halfway, when a tenth of it is left, and at its end.
    /// </summary>
    public class SocialEventNotificationService : ISocialEventNotificationService
    {
        /// <summary>
        /// The types that EventCompleted cancels; they are the same three that EventStarted
        /// schedules.
        /// </summary>
        private static readonly NotificationType[] EventNotifications =
        {
            NotificationType.SocialEventFirstNotication, NotificationType.SocialEventSecondNotication,
            NotificationType.SocialEventEnded
        };

        private readonly SocialEventUseCases _socialEventUseCases;
        private readonly INotificationManager _notificationManager;
        private readonly ILocalizationManager _localizationManager;

        public SocialEventNotificationService(SocialEventUseCases socialEventUseCases,
            INotificationManager notificationManager, ILocalizationManager localizationManager,
            ISocialEventProgressRepository socialEventProgressRepository, ITimeProvider timeProvider)
        {
            _socialEventUseCases = socialEventUseCases;
            _notificationManager = notificationManager;
            _localizationManager = localizationManager;
        }

        public void EventStarted()
        {
            // The cast drops fractional seconds, and an event that is already over (zero or less)
            // schedules nothing.
            var remainingSeconds = (int) _socialEventUseCases.GetRemainingTime().TotalSeconds;
            if (remainingSeconds <= 0) return;

            Schedule(NotificationType.SocialEventFirstNotication, remainingSeconds / 2);
            // With 1000 seconds left, the halfway reminder fires at 500, this one at 1000 - 100 =
            // 900, and the end reminder at 1000. Integer division rounds each part down.
            Schedule(NotificationType.SocialEventSecondNotication, remainingSeconds - remainingSeconds / 10);
            Schedule(NotificationType.SocialEventEnded, remainingSeconds);
        }

        public void EventCompleted()
        {
            foreach (var type in EventNotifications)
            {
                _notificationManager.CancelLocalNotification(NotificationService.GetNotificationIdByType(type));
            }
        }

        private void Schedule(NotificationType type, int triggerInSeconds)
        {
            // The key is built from the enum name, for example
            // "TID_notification_SocialEventEnded".
            var text = _localizationManager.GetText("TID_notification_" + type, 256);
            _notificationManager.ScheduleLocalNotification(triggerInSeconds, text, NotificationService.GetNotificationIdByType(type));
        }
    }
}
