/*
 * Drives the mission progress widget and picks which mission popup to open when the view starts.
 * If there is no current mission, it starts one when allowed or else hides the widget. A completed
 * mission is finalized, and the completion popup opens once the new coin total arrives. A failed
 * mission is marked failed and the incomplete popup opens. An active mission shows its icon,
 * progress and a countdown, ticked every second by a subscription held in a CompositeDisposable
 * that DetachView disposes.
 */
using System;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Missions.MissionPopup;
using Domain.Service;
using Garvotor.Logger;
using Garvotor.Mission.Presentation;
using Mission.Domain;
using Mission.Domain.Service;
using Mission.Domain.UseCases;
using Mission.Service;
using Ui.Base;
using Ui.Screens.Rewards;
using UniRx;
using Utils;

namespace Assets.Scripts.Ui.Screens.Missions
{
    public class MissionProgressPresenter : BasePresenter<IMissionProgressView>
    {
        private IMissionService _missionService;
        private readonly MissionUseCases _missionUseCases;
        private readonly IUiManager _uiManager;
        private readonly IMissionNotificationService _missionNotificationService;
        private readonly CompositeDisposable _compositeDisposable = new CompositeDisposable();

        /// <summary>
        /// Set before CompleteCurrent is subscribed. Its callback only receives the new coin total
        /// and reads the mission from here.
        /// </summary>
        private CurrentMission _lastCompletedMission;
        private MissionTimeService _missionTimeService;

        public MissionProgressPresenter(IMissionService missionService, MissionUseCases missionUseCases,
            IUiManager uiManager, IMissionNotificationService missionNotificationService,
            MissionTimeService missionTimeService)
        {
            _missionService = missionService;
            _missionUseCases = missionUseCases;
            _uiManager = uiManager;
            _missionNotificationService = missionNotificationService;
            _missionTimeService = missionTimeService;
        }

        public void OnViewStart()
        {
            RefreshMissionStatus();
        }

        private void RefreshMissionStatus()
        {
            // The first action runs with the mission when one exists; the parameterless second one
            // runs when there is none.
            _missionUseCases.GetCurrent().Case(DisplayMissionPopupsIfNeeded, StartNewMission);
        }

        private void StartNewMission()
        {
            if (_missionUseCases.CanStartMission())
            {
                _missionUseCases.Start();
                // The popup opens only if GetCurrent returns a mission after Start.
                _missionUseCases.GetCurrent().IfSome(ShowNewMissionPopup);
                _missionNotificationService.MissionStarted();
            }
            else
            {
                GetView().HideView();
            }
        }

        private void ShowNewMissionPopup(CurrentMission mission)
        {
            var newMissionScreenData = new MissionResultScreenData
            {
                result = MissionResultScreenData.Result.InProgress,
                CurrentMission = mission
            };
            _uiManager.ShowScreenOnTop("MissionPopup", newMissionScreenData, true);
            DisplayCurrentMissionProgress(mission);
        }

        private void DisplayMissionPopupsIfNeeded(CurrentMission mission)
        {
            if (mission.IsCompleted())
            {
                GetView().HideView();
                _lastCompletedMission = mission;
                // The completion popup waits for CompleteCurrent to emit the player's new coin
                // total. On error the exception is only logged and no popup opens.
                _missionUseCases.CompleteCurrent().Subscribe(ShowMissionCompletePopup, ShowError);
                _missionNotificationService.MissionCompleted();
            }
            else if (mission.IsFailed())
            {
                GetView().HideView();
                ShowMissionFailedPopup(mission);
            }
            else
            {
                DisplayCurrentMissionProgress(mission);
            }
        }

        private void ShowMissionCompletePopup(int newPlayerCoins)
        {
            var newMissionScreenData = new MissionResultScreenData
            {
                result = MissionResultScreenData.Result.Completed,
                CurrentMission = _lastCompletedMission,
                rewardData = new RewardData(newPlayerCoins,
                    _missionService.GetReward(_lastCompletedMission.GetOrdinal()).Value),
            };
            _uiManager.ShowScreenOnTop("MissionCompletePopUp", newMissionScreenData, true);
        }

        private void ShowError(Exception exception)
        {
            DLog.Exception(exception);
        }

        private void ShowMissionFailedPopup(CurrentMission mission)
        {
            // The mission is failed in the use cases before the popup opens. The widget is hidden
            // afterwards, which also covers the timer path, where it was visible.
            _missionUseCases.FailCurrent();
            _missionNotificationService.MissionFailed();
            var newMissionScreenData = new MissionResultScreenData
            {
                result = MissionResultScreenData.Result.Failed,
                CurrentMission = mission
            };
            _uiManager.ShowScreenOnTop("MissionIncompletePopup", newMissionScreenData, true);
            GetView().HideView();
        }

        private void DisplayCurrentMissionProgress(CurrentMission currentMission)
        {
            Maybe<IMissionAssets> missionAssets = _missionService.GetMissionAssets();
            missionAssets.IfSome(assets => GetView().ShowMissionIcon(assets.GetMissionIcon()));
            GetView().ShowMissionProgress(_missionService.GetCurrentProgress(), _missionService.GetTotalProgress());
            GetView().ShowTimerWidget(Maybe<int>.Some(_missionTimeService.GetRemainingTime()));
            // Ticks every second while the remaining time reported by the service is above zero.
            // At the first tick where it is not, TakeWhile completes the stream, and the
            // completion callback ShowFailedMission runs. Each call adds another subscription to
            // the composite, and OnMissionButtonPressed also reaches here through
            // ShowNewMissionPopup.
            Observable.Interval(TimeSpan.FromSeconds(1)).TakeWhile(HasToWait)
                .Subscribe(TimerChanged, ShowFailedMission).AddTo(_compositeDisposable);
        }

        private bool HasToWait(long elapsed)
        {
            return _missionTimeService.GetRemainingTime() > 0;
        }

        /// <summary>
        /// The tick count is ignored; the number shown always comes from MissionTimeService.
        /// </summary>
        private void TimerChanged(long newRemainingTime)
        {
            GetView().ShowTimerWidget(Maybe<int>.Some(_missionTimeService.GetRemainingTime()));
        }

        private void ShowFailedMission()
        {
            Maybe<CurrentMission> currentMission = _missionUseCases.GetCurrent();
            // When time runs out, the failed popup opens only if a current mission still exists.
            currentMission.Case(ShowMissionFailedPopup, () => { });
        }

        /// <summary>
        /// Hides the base method with new, so this disposal runs only when the call goes through a
        /// MissionProgressPresenter reference. After Dispose, the CompositeDisposable disposes
        /// anything added to it immediately.
        /// </summary>
        public new void DetachView()
        {
            base.DetachView();
            _compositeDisposable.Dispose();
        }

        /// <summary>
        /// Reopens the popup for the current mission with an InProgress result, and also restarts
        /// its progress display; with no mission it does nothing.
        /// </summary>
        public void OnMissionButtonPressed()
        {
            Maybe<CurrentMission> currentMission = _missionUseCases.GetCurrent();
            currentMission.Case(ShowNewMissionPopup, () => { });
        }
    }
}
