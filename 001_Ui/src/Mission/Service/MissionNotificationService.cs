/*
 * Keeps the mission reminders in step with the mission's state. On start it cancels any pending
 * next-mission reminder and schedules the halfway and end reminders from the remaining time. On
 * completion or failure it cancels those two and schedules the next-mission reminder instead.
 * Every reminder goes through Schedule, which builds the localized text and uses the type's fixed
 * id, so scheduling a type again replaces its pending one.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Localization;
using Mission.Domain.Service;
using Notification;

namespace Mission.Service
{
    /// <summary>
    /// Reminders around the mission window: halfway and at the end of a running mission, and when
    /// the next mission can start once it is over. Texts may use {name}, the player's name.
    /// </summary>
    public class MissionNotificationService : IMissionNotificationService
    {
        private readonly MissionTimeService _missionTimeService;
        private readonly INotificationManager _notificationManager;
        private readonly ILocalizationManager _localizationManager;
        private readonly IUserRepository _userRepository;

        public MissionNotificationService(MissionTimeService missionTimeService, INotificationManager notificationManager,
            ILocalizationManager localizationManager, IUserRepository userRepository)
        {
            _missionTimeService = missionTimeService;
            _notificationManager = notificationManager;
            _localizationManager = localizationManager;
            _userRepository = userRepository;
        }

        public void MissionStarted()
        {
            // Both reminders count from this one value: 600 seconds gives the halfway reminder at
            // 300 and the end reminder at 600, and 601 gives 300 because the division is on
            // integers.
            var remainingTime = _missionTimeService.GetRemainingTime();
            Cancel(NotificationType.MissionAvailable);
            Schedule(NotificationType.MissionHalfTime, remainingTime / 2);
            Schedule(NotificationType.MissionFailed, remainingTime);
        }

        public void MissionCompleted()
        {
            MissionEnded();
        }

        public void MissionFailed()
        {
            MissionEnded();
        }

        private void MissionEnded()
        {
            Cancel(NotificationType.MissionHalfTime);
            Cancel(NotificationType.MissionFailed);
            // The next-mission reminder fires after whatever GetRemainingTime reports at the
            // moment the mission ends.
            Schedule(NotificationType.MissionAvailable, _missionTimeService.GetRemainingTime());
        }

        private void Schedule(NotificationType type, int triggerInSeconds)
        {
            var user = _userRepository.Get();
            // A missing user gives an empty name rather than null, so {name} becomes empty text.
            var parameters = new Dictionary<string, object> {{"name", user == null ? string.Empty : user.Username}};
            // The key is built from the enum name, for example "TID_notification_MissionHalfTime".
            var text = _localizationManager.GetText("TID_notification_" + type, parameters);
            _notificationManager.ScheduleLocalNotification(triggerInSeconds, text, NotificationService.GetNotificationIdByType(type));
        }

        private void Cancel(NotificationType type)
        {
            _notificationManager.CancelLocalNotification(NotificationService.GetNotificationIdByType(type));
        }
    }
}
