using Assets.Scripts.Localization;

namespace Notification
{
    /// <summary>
    /// Runs at start-up: clears what the last session left on screen and schedules the reminders
    /// that bring the player back, counted from now. Each start moves them forward again.
    /// </summary>
    public class NotificationInitializer : INotificationInitializer
    {
        private const int Hour = 3600;
        private const int Day = 24 * Hour;

        private readonly ILocalizationManager _localizationManager;
        private readonly INotificationManager _notificationManager;

        public NotificationInitializer(ILocalizationManager localizationManager, INotificationManager notificationManager)
        {
            _localizationManager = localizationManager;
            _notificationManager = notificationManager;
        }

        public void Initialize()
        {
            _notificationManager.Initialize();
            _notificationManager.HideAllNotifications();
            _notificationManager.ResetBadges();

            Schedule(NotificationType.ReEngagement3Hours, 3 * Hour);
            Schedule(NotificationType.ReEngagement12Hours, 12 * Hour);
            Schedule(NotificationType.ReEngagement1, Day);
            Schedule(NotificationType.ReEngagement3, 3 * Day);
            Schedule(NotificationType.ReEngagement7, 7 * Day);
        }

        /// <summary>
        /// The text key is the type's name, for example "TID_notification_ReEngagement1".
        /// </summary>
        private void Schedule(NotificationType type, int triggerInSeconds)
        {
            var text = _localizationManager.GetText("TID_notification_" + type, 256);
            _notificationManager.ScheduleLocalNotification(triggerInSeconds, text,
                NotificationService.GetNotificationIdByType(type));
        }
    }
}
