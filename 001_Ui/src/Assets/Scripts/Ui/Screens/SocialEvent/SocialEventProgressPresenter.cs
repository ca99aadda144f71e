/*
 * Shows the running social event's countdown and drives its start and end. On view start it reads
 * the current event: if there is none it starts one and opens the join popup, if its time is up it
 * notifies and ends it, and otherwise it ticks the timer once a second. When the remaining time
 * runs out, the tick stream completes and triggers the end flow. That flow closes the progress
 * popup, requests the end result and hides the widget. Timer subscriptions live in one
 * CompositeDisposable that is disposed in DetachView.
 */
using System;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Ui.Base;
using Garvotor.Logger;
using SocialEvent;
using SocialEvent.Service;
using SocialEvent.UseCases;
using UniRx;
using Ui.Base;
using Utils;

namespace Assets.Scripts.Ui.Screens.SocialEvent
{
    public class SocialEventProgressPresenter : BasePresenter<ISocialEventProgressView>
    {
        private readonly SocialEventUseCases _socialEventUseCases;
        private readonly ISocialEventNotificationService _notificationService;
        private readonly IUiManager _uiManager;
        private readonly IEventLogger _eventLogger;
        /// <summary>
        /// Holds the one-second timer subscriptions so that DetachView can stop them together.
        /// </summary>
        private readonly CompositeDisposable _compositeDisposable = new CompositeDisposable();

        public SocialEventProgressPresenter(SocialEventUseCases socialEventUseCases,
                                            IUiManager uiManager,
                                            ISocialEventNotificationService notificationService,
                                            IEventLogger eventLogger)
        {
            _socialEventUseCases = socialEventUseCases;
            _uiManager = uiManager;
            _notificationService = notificationService;
            _eventLogger = eventLogger;
        }

        public void OnViewStart()
        {
            RefreshSocialEventStatus();
        }

        private void RefreshSocialEventStatus()
        {
            // Case runs its first handler when an event exists and its second when none does.
            _socialEventUseCases.GetCurrent()
                                .Case(DisplaySocialEventEndPopupsIfNeeded,
                                      StartNewSocialEvent);
        }

        private void DisplaySocialEventEndPopupsIfNeeded(CurrentSocialEvent currentSocialEvent)
        {
            // Zero or negative remaining time means the event is over, so it is ended at once and
            // no timer starts.
            if (currentSocialEvent.RemainingTime.TotalSeconds <= 0)
            {
                _notificationService.EventCompleted();
                ShowSocialEventEnded();
            }
            else UpdateCurrentSocialEventProgress(currentSocialEvent);
        }

        private void StartNewSocialEvent()
        {
            // GetCurrent is read again after Start; if it still yields nothing, the widget is
            // hidden and no join popup appears.
            _socialEventUseCases.Start();
            _socialEventUseCases.GetCurrent().Case(JoinNewSocialEvent, Hide);
        }

        private void Hide()
        {
            GetView().HideView();
        }

        private void JoinNewSocialEvent(CurrentSocialEvent socialEvent)
        {
            var startData = new SocialEventStartData
            {
                PlayerTeam = socialEvent.PlayerTeam,
                EventDuration = socialEvent.RemainingTime
            };
            // The join popup gets the team and the full remaining time as its duration; the
            // countdown starts right after it.
            _uiManager.ShowScreenOnTop("JoinEventPopup", startData, true);
            UpdateCurrentSocialEventProgress(socialEvent);
            _notificationService.EventStarted();
        }

        private void UpdateCurrentSocialEventProgress(CurrentSocialEvent currentSocialEvent)
        {
            // Interval first fires after one second, so the starting value is drawn now. The cast
            // drops fractions: 59.8 seconds shows as 59.
            GetView().ShowTimerWidget(Maybe<int>.Some((int)currentSocialEvent.RemainingTime.TotalSeconds));
            // TakeWhile asks for the remaining time on every tick. The first tick where it is not
            // positive completes the stream, and the completion handler runs ShowSocialEventEnded.
            Observable.Interval(TimeSpan.FromSeconds(1))
                      .TakeWhile(HasToWait)
                      .Subscribe(TimerChanged, ShowSocialEventEnded)
                      .AddTo(_compositeDisposable);
        }

        /// <summary>
        /// The tick count is ignored; only the live remaining time decides.
        /// </summary>
        private bool HasToWait(long elapsed)
        {
            return _socialEventUseCases.GetRemainingTime().TotalSeconds > 0;
        }

        /// <summary>
        /// The argument is the Interval tick counter and is not used; the shown value is read fresh
        /// from the use cases.
        /// </summary>
        private void TimerChanged(long newRemainingTime)
        {
            GetView().ShowTimerWidget(Maybe<int>.Some((int)_socialEventUseCases.GetRemainingTime().TotalSeconds));
        }

        private void ShowSocialEventEnded()
        {
            // Closes the progress popup that OnStatusButtonPressed may have opened, so it does not
            // stay over the result.
            _uiManager.CloseScreen("TeamsEventPopup");
            // The result popup opens only if End succeeds; errors are only logged. Hide runs right
            // away, without waiting for End.
            _socialEventUseCases.End()
                                .Subscribe(OnSucessfullSocialEventEnd, OnError);
            Hide();
        }

        private void OnError(Exception exception)
        {
            DLog.Exception(exception);
        }

        private void OnSucessfullSocialEventEnd(EndSocialEventResult socialEventResult)
        {
            ShowSocialEventEndPopup(socialEventResult);
        }

        private void ShowSocialEventEndPopup(EndSocialEventResult eventResult)
        {
            _uiManager.ShowScreenOnTop("SocialEventResultPopup", eventResult, true);
        }

        private void ShowCurrentSocialEventProgressPopup(CurrentSocialEvent currentSocialEvent)
        {
            _eventLogger.LogEvent(EventName.NavSocialEvent);
            _uiManager.ShowScreenOnTop("TeamsEventPopup", currentSocialEvent, true);
        }

        /// <summary>
        /// Declared with new, so this runs only through a reference typed as this presenter, as the
        /// view holds it. Disposing stops any running timer.
        /// </summary>
        public new void DetachView()
        {
            base.DetachView();
            _compositeDisposable.Dispose();
        }

        public void OnStatusButtonPressed()
        {
            // With no current event the button does nothing.
            _socialEventUseCases.GetCurrent()
                                .Case(ShowCurrentSocialEventProgressPopup, delegate {});
        }
    }
}
