/*
 * Drives the daily reward view from IDailyRewardService. While the service reports more than one
 * second left, the view shows a countdown that ticks once per second, and after that it shows the
 * ready state. TryGetReward runs whichever action the current state installed: it either tells the
 * user to wait or asks the service to grant the reward. A granted boost is looked up by code and
 * shown in a popup; progress is then reset, the local notification rescheduled and the widgets set
 * up again. OnViewStart must follow view attachment, and Clear disposes the timer subscriptions.
 */
using System;
using Assets.Scripts.Ui.Base;
using Boost;
using Domain.Service;
using Ui.Widgets.Roulette;
using UniRx;
using Garvotor.Logger;
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Localization;
using Notification;
using Reward;

namespace Ui.Screens.Rewards
{
    public class DailyRewardProgressPresenter : BasePresenter<IDailyRewardView>
    {
        private const string DailyRewardTitleKey = "TID_DailyRewardTitle";
        private const string DailyRewardTextKey = "TID_DailyRewardText";
        private readonly int _maxCrowns;
        private readonly CompositeDisposable _disposables;
        private IObservable<long> _timerObserver;
        private IDailyRewardService _dailyRewardService;
        private readonly INotificationManager _notificationManager;
        private readonly ILocalizationManager _localizationManager;
        private readonly IEventLogger _eventLogger;
        private readonly IBoostDefinitionRepository _boostDefinitionRepository;
        private int _secondsToOpen;

        /// <summary>
        /// Starts as a no-op, so a tap before OnViewStart only logs; SetWidgets replaces it for
        /// each state.
        /// </summary>
        private Action _getRewardAction = () => { };

        public DailyRewardProgressPresenter(IDailyRewardService dailyRewardService,
            INotificationManager notificationManager,
            ILocalizationManager localizationManager, IEventLogger eventLogger, IBoostDefinitionRepository boostDefinitionRepository)
        {
            _disposables = new CompositeDisposable();
            _dailyRewardService = dailyRewardService;
            _notificationManager = notificationManager;
            _localizationManager = localizationManager;
            _eventLogger = eventLogger;
            _boostDefinitionRepository = boostDefinitionRepository;
            // The notification is scheduled at construction, from the service's remaining time,
            // before any view is attached.
            SetDailyRewardNotification();
        }

        private void SetWidgets()
        {
            if (HasToWait())
            {
                InitializeTimerIfRequired();
                // The remaining time is shown at once, before the first timer tick a second later.
                GetView().ShowTimerWidget(_dailyRewardService.GetDailyRewardTime());
                _getRewardAction = GetView().ShowNeedOfTime;
            }
            else
            {
                SetWidgetsWhenTimeIsEnough();
            }
        }

        private bool HasToWait(long secondsElapsed = 0)
        {
            // More than one second left counts as waiting, so 1 and 0 both count as ready. It is
            // also the TakeWhile predicate, so the service time is read again on every tick.
            return _dailyRewardService.GetDailyRewardTime() > 1;
        }

        private void SetWidgetsWhenTimeIsEnough()
        {
            _getRewardAction = GrantRewardFromService;
            TransitionToReadyComplete();
        }

        public void TryGetReward()
        {
            _getRewardAction();
            LogEventDailyRewardButtonTapped();
        }

        private void LogEventDailyRewardButtonTapped()
        {
            _eventLogger.LogEvent(EventName.NavDailyTapped);
        }

        public void OnViewStart()
        {
            SetWidgets();
        }

        private void InitializeTimerIfRequired()
        {
            if (!HasToWait())
            {
                return;
            }

            // Interval emits every second, and TakeWhile completes the sequence on the first tick
            // where the wait is over; the completion handler then switches to the ready state.
            _timerObserver = Observable.TakeWhile(Observable.Interval(TimeSpan.FromSeconds(1)), HasToWait);
            // Kept in _disposables, so Clear stops the countdown.
            _timerObserver.Subscribe(TimerChanged, SetWidgetsWhenTimeIsEnough)
                .AddTo(_disposables);
        }

        private void TimerChanged(long secondsElpased)
        {
            // Shows one second less than the service reports, so 61 is displayed as 60.
            _secondsToOpen = _dailyRewardService.GetDailyRewardTime() - 1;
            GetView().ShowTimerWidget(_secondsToOpen);
        }


        public void Clear()
        {
            _disposables.Clear();
        }

        public void DetachView()
        {
            base.DetachView();
        }

        private void GrantRewardFromService()
        {
            // A grant error shows the error popup and leaves the action unchanged, so another tap
            // tries again.
            _dailyRewardService.GrantReward()
                .Subscribe(ShowRewardPopup,
                    ShowOnErrorPopup);
        }

        public void ShowRewardPopup(IReward reward)
        {
            // The cast needs the reward to be a BoostReward; any other type throws
            // InvalidCastException.
            BoostReward boostReward = (BoostReward)reward;
            string boostCode = boostReward.GetBoostCode();
            _boostDefinitionRepository.Get(boostCode)
                .Case(GrantBoostReward, () => OnBoostDefinitionNotFound(boostCode));
        }

        private void GrantBoostReward(BoostDefinition boost)
        {
            GetView().ShowRewardPopup(boost.GetDuration(), boost.GetBoostEffect());
            // The shown flag is reset with the progress, so the next ready state logs its
            // availability event again. SetWidgets then reads the new time and restarts the
            // countdown.
            _dailyRewardService.ResetRewardProgress();
            _dailyRewardService.IsRewardAvailableAlreadyShowed = false;
            SetDailyRewardNotification();
            SetWidgets();

            LogEventDailyRewardCollected(boost);
        }

        private void OnBoostDefinitionNotFound(string boostCode)
        {
            DLog.Exception(new Exception($"Boost with code {boostCode} not found"));
        }

        private void LogEventDailyRewardCollected(BoostDefinition boost)
        {
            IDictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add(PropertyName.RewardType.ToString(), RewardType.Boost.ToString());
            // The quantity parameter carries the boost effect as text.
            parameters.Add(PropertyName.Quantity.ToString(), boost.GetBoostEffect().ToString());
            _eventLogger.LogEventWithData(EventName.DailyRewardCollected, parameters);
        }

        private void SetDailyRewardNotification()
        {
            int time = _dailyRewardService.GetDailyRewardTime();
            var title = _localizationManager.GetText(DailyRewardTitleKey, 256);
            var message = _localizationManager.GetText(DailyRewardTextKey, 256);
            // The id comes from the daily reward notification type, so each reschedule uses the
            // same id.
            var id = NotificationService.GetNotificationIdByType(NotificationType.DailyReward);

            _notificationManager.ScheduleLocalNotification(time, title, message, id, null, "triviacrackadventure", 1);
        }

        public void ShowOnErrorPopup(Exception e)
        {
            GetView().ShowOnErrorPopup();
        }

        public void TransitionToReadyComplete()
        {
            GetView().ShowRewardWhenIsReady();
            LogRewardAvailableEvent();
        }

        private void LogRewardAvailableEvent()
        {
            // The availability event is logged once per reward cycle; GrantBoostReward clears the
            // flag.
            if (!_dailyRewardService.IsRewardAvailableAlreadyShowed)
            {
                _eventLogger.LogEvent(EventName.DailyRewardAvailableShowed);
                _dailyRewardService.IsRewardAvailableAlreadyShowed = true;
            }
        }
    }
}
