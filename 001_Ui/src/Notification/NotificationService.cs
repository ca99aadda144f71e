namespace Notification
{
    /// <summary>
    /// Each notification type has one fixed id, so scheduling a type again replaces its pending
    /// notification.
    /// </summary>
    public static class NotificationService
    {
        private const int FirstId = 1;

        public static int GetNotificationIdByType(NotificationType type)
        {
            return FirstId + (int) type;
        }
    }
}
