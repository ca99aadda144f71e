/*
 * Wraps a UTNotifications manager behind INotificationManager. Posting, scheduling, cancelling,
 * hiding and badge resets all pass straight through to the plugin. The overloads without a title
 * fill in the localized default title. Initialize starts the plugin once and then ties its enabled
 * flag to the user preferences stream, so every preferences emission switches notifications on or
 * off.
 */
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Localization;
using Domain.Repository;
using UniRx;

namespace Notification
{
    /// <summary>
    /// Local notifications through the UTNotifications plugin. They follow the user's preference:
    /// turning notifications off cancels the pending ones and nothing new is posted.
    /// </summary>
    public class NotificationManager : INotificationManager
    {
        private const string DefaultTitleKey = "TID_notification_title";

        private readonly UTNotifications.Manager _manager;
        private readonly ILocalizationManager _localizationManager;
        private readonly IUserPreferencesRepository _userPreferencesRepository;
        /// <summary>
        /// Guards Initialize, so a second call neither starts the plugin again nor adds a second
        /// preferences subscription.
        /// </summary>
        private bool _initialized;

        public NotificationManager(UTNotifications.Manager manager, ILocalizationManager localizationManager,
            IUserPreferencesRepository userPreferencesRepository, IEventLogger eventLogger)
        {
            _manager = manager;
            _localizationManager = localizationManager;
            _userPreferencesRepository = userPreferencesRepository;
        }

        public void Initialize()
        {
            if (_initialized) return;
            _initialized = true;
            _manager.Initialize(false);
            // The subscription handle is not kept. Each preferences value emitted after this point
            // sets the plugin's enabled state.
            _userPreferencesRepository.Get()
                .Subscribe(preferences => _manager.SetNotificationsEnabled(preferences.IsNotificationsActive));
        }

        public void PostLocalNotification(string title, string text, int id, IDictionary<string, string> userData = null,
            string notificationProfile = NotificationProfile.TurboProfile, int badgeNumber = 1)
        {
            _manager.PostLocalNotification(title, text, id, userData, notificationProfile, badgeNumber);
        }

        /// <summary>
        /// The default title is looked up again on each call, so it reflects whatever text the
        /// localization manager returns at that moment.
        /// </summary>
        public void PostLocalNotification(string text, int id, IDictionary<string, string> userData = null,
            string notificationProfile = NotificationProfile.TurboProfile, int badgeNumber = 1)
        {
            PostLocalNotification(DefaultTitle(), text, id, userData, notificationProfile, badgeNumber);
        }

        public void ScheduleLocalNotification(int triggerInSeconds, string text, int id,
            IDictionary<string, string> userData = null, string notificationProfile = NotificationProfile.TurboProfile,
            int badgeNumber = 1)
        {
            // Delegates to the titled overload with the default title. The delay is counted in
            // seconds from this call.
            ScheduleLocalNotification(triggerInSeconds, DefaultTitle(), text, id, userData, notificationProfile, badgeNumber);
        }

        public void ScheduleLocalNotification(int triggerInSeconds, string title, string text, int id,
            IDictionary<string, string> userData = null, string notificationProfile = NotificationProfile.TurboProfile,
            int badgeNumber = 1)
        {
            _manager.ScheduleNotification(triggerInSeconds, title, text, id, userData, notificationProfile, badgeNumber);
        }

        public void CancelLocalNotification(int id)
        {
            _manager.CancelNotification(id);
        }

        public void HideAllNotifications()
        {
            _manager.HideAllNotifications();
        }

        public void HideNotification(int id)
        {
            _manager.HideNotification(id);
        }

        public void ResetBadges()
        {
            // A badge count of 0 clears the number shown on the app icon.
            _manager.SetBadge(0);
        }

        private string DefaultTitle()
        {
            // The key is fixed, so every notification posted or scheduled without a title shares
            // this one title.
            return _localizationManager.GetText(DefaultTitleKey, 256);
        }
    }
}
