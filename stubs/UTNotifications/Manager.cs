// Stand-in for the UTNotifications plugin: keeps the shown and scheduled local notifications in memory; nothing reaches a device.
using System;
using System.Collections.Generic;

namespace UTNotifications
{
    /// <summary>
    /// Initialize ignores its arguments and always reports success. On a device, the plugin's
    /// Initialize returns false when it cannot initialize.
    /// </summary>
    public class LocalNotification
    {
        public int Id;
        public string Title;
        public string Text;
        public DateTime TriggerTime;
        public IDictionary<string, string> UserData;
        public string NotificationProfile;
        public int BadgeNumber;
    }

    public class Manager
    {
        private static readonly Manager instance = new Manager();
        public static Manager Instance { get { return instance; } }

        public bool Initialized { get; private set; }
        public bool Enabled { get; private set; }
        public int Badge { get; private set; }
        public readonly Dictionary<int, LocalNotification> Shown = new Dictionary<int, LocalNotification>();
        public readonly Dictionary<int, LocalNotification> Scheduled = new Dictionary<int, LocalNotification>();

        protected Manager()
        {
            Enabled = true;
        }

        public bool Initialize(bool willHandleReceivedNotifications, int startId = 0, bool incrementalId = false)
        {
            Initialized = true;
            return true;
        }

        public void PostLocalNotification(string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1)
        {
            if (!Enabled) return;
            Shown[id] = Make(DateTime.UtcNow, title, text, id, userData, notificationProfile, badgeNumber);
            if (badgeNumber >= 0) Badge = badgeNumber;
        }

        /// <summary>
        /// A notification with the same id replaces the one scheduled before.
        /// </summary>
        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1)
        {
            if (!Enabled) return;
            Scheduled[id] = Make(DateTime.UtcNow.AddSeconds(triggerInSeconds), title, text, id, userData, notificationProfile, badgeNumber);
        }

        public void CancelNotification(int id)
        {
            Scheduled.Remove(id);
            Shown.Remove(id);
        }

        public void HideNotification(int id)
        {
            Shown.Remove(id);
        }

        public void HideAllNotifications()
        {
            Shown.Clear();
        }

        public void SetBadge(int bandgeNumber)
        {
            Badge = bandgeNumber;
        }

        /// <summary>
        /// Disabling cancels every pending notification.
        /// </summary>
        public void SetNotificationsEnabled(bool enabled)
        {
            Enabled = enabled;
            if (enabled) return;
            Scheduled.Clear();
            Shown.Clear();
        }

        private static LocalNotification Make(DateTime trigger, string title, string text, int id, IDictionary<string, string> userData, string profile, int badge)
        {
            return new LocalNotification
            {
                Id = id, Title = title, Text = text, TriggerTime = trigger, UserData = userData,
                NotificationProfile = profile, BadgeNumber = badge
            };
        }
    }
}
