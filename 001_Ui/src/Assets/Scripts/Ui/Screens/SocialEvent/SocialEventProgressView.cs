/*
 * A Unity widget that shows the event countdown text and a button that opens the event progress.
 * In Awake it builds its presenter from the application component, attaches itself and starts the
 * presenter. After that, the presenter pushes seconds into ShowTimerWidget. The remaining time is
 * shown as days and hours above one day, and as hours, minutes and seconds otherwise. OnDestroy
 * detaches the presenter, which stops its timer.
 */
using System;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Injection;
using Injection.Components;
using UnityEngine;
using UnityEngine.UI;
using Utils;

namespace Assets.Scripts.Ui.Screens.SocialEvent
{
    public class SocialEventProgressView : BaseUIScreen<ISocialEventProgressView>, ISocialEventProgressView
    {
        [SerializeField] private GameObject _viewContainer;
        [SerializeField] private Text _timeText;
        [SerializeField] private Button _missionButton;

        private const string TimeFormatInHours = "{0:D2}:{1:D2}:{2:D2}";
        private const string TimeFormatInDays = "{0:D2}d {1:D2}h";

        private SocialEventProgressPresenter _presenter;
        /// <summary>
        /// Seconds in one day; at or below this, the hours-minutes-seconds format is used.
        /// </summary>
        private int OneDayInSeconds = 86400;

        public void Awake()
        {
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            InitializePresenter(applicationComponent);
            _missionButton.onClick.AddListener(OnStatusButtonPressed);
        }

        private void OnStatusButtonPressed()
        {
            _presenter.OnStatusButtonPressed();
        }

        private void InitializePresenter(IApplicationComponent applicationComponent)
        {
            var socialEventUseCases = applicationComponent.GetSocialEventUseCases();
            var uiManager = applicationComponent.GetUIManager();
            var notificationService = applicationComponent.GetSocialEventNotificationService();
            var eventLogger = applicationComponent.GetAmplitudeEventLogger();
            _presenter = new SocialEventProgressPresenter(socialEventUseCases, uiManager, notificationService, eventLogger);
            _presenter.AttachView(this);
            // Must follow AttachView, because OnViewStart at once calls back into this view
            // through GetView.
            _presenter.OnViewStart();
        }

        public void HideView()
        {
            _viewContainer.SetActive(false);
        }

        public void ShowTimerWidget(Maybe<int> secondsToOpen)
        {
            // An empty value leaves the current text as it is.
            if (!secondsToOpen.HasValue()) return;

            var span = TimeSpan.FromSeconds(secondsToOpen.Value);
            string view;
            // Example: 90000 seconds is above one day and shows as "01d 01h". 3725 shows as
            // "01:02:05".
            if (ShouldShowRemainingTimeInDays(secondsToOpen.Value))
            {
                view = string.Format(TimeFormatInDays, span.Days, span.Hours);
            }
            else
            {
                // Flooring TotalHours lets exactly 86400 seconds show as "24:00:00" instead of
                // wrapping to zero hours.
                view = string.Format(TimeFormatInHours, (int)Math.Floor(span.TotalHours), span.Minutes, span.Seconds);
            }

            _timeText.text = view;
        }

        private bool ShouldShowRemainingTimeInDays(int remainingTimeInSeconds)
        {
            return remainingTimeInSeconds > OneDayInSeconds;
        }

        public void OnDestroy()
        {
            _presenter.DetachView();
        }
    }
}
