/*
 * Fills the level-objective view for the selected level. It looks up the level's definition to
 * show the level number, the boss count and the first boss's portrait, and plays the intro sound.
 * For each of three automatic boosts it either shows the boost with a once-per-second countdown or
 * hides it. It then shows the current mission's progress or hides it. Countdown subscriptions live
 * in a CompositeDisposable that DetachView disposes, and closing logs a StartLevel event before
 * closing the dialog.
 */
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Base;
using Game.Setup;
using UniRx;
using System;
using System.Collections.Generic;
using Boost;
using Domain.Repository;
using Domain.Service;
using Mission.Domain;
using Mission.Domain.UseCases;

namespace Ui.Screens.LevelObjective
{
    public class LevelObjectivePresenter : BasePresenter<ILevelObjectiveView>
    {
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private readonly ILevelDefinitionRepository _levelDefinitionRepository;
        private readonly IGetActiveBoostDomainService _getActiveBoostDomainService;
        private readonly MissionUseCases _missionUseCases;
        private readonly IMissionService _missionService;
        private readonly IEventLogger _eventLogger;
        /// <summary>
        /// Collects every boost countdown subscription so that DetachView can end them all
        /// together.
        /// </summary>
        private readonly CompositeDisposable _compositeDisposable = new CompositeDisposable();

        public LevelObjectivePresenter(
            ISelectedLevelRepository selectedLevelRepository,
            ILevelDefinitionRepository levelDefinitionRepository,
            IGetActiveBoostDomainService getActiveBoostDomainService,
            MissionUseCases missionUseCases, IMissionService missionService,
            IEventLogger eventLogger)
        {
            _selectedLevelRepository = selectedLevelRepository;
            _levelDefinitionRepository = levelDefinitionRepository;
            _getActiveBoostDomainService = getActiveBoostDomainService;
            _missionUseCases = missionUseCases;
            _missionService = missionService;
            _eventLogger = eventLogger;
        }

        public void OnViewStarted()
        {
            // The selected level is resolved to its definition; everything shown next comes from
            // that definition.
            var levelDefinition = _levelDefinitionRepository.Get(_selectedLevelRepository.GetLevel()).Value;
            GetView().ShowLevelExplanationMessage(levelDefinition.BossCodes.Length, levelDefinition.Level);
            // The level needs at least one boss code: an empty BossCodes array throws at index 0.
            GetView().SetPortraitImage(levelDefinition.BossCodes[0]);
            GetView().PlayIntroAnimationSound();
            ShowBoosts();
            RefreshMissionStatus();
        }

        /// <summary>
        /// Declared with new, so it hides the base method and does not override it; the timers are
        /// disposed only when it is called through a LevelObjectivePresenter reference, as the
        /// popup does.
        /// </summary>
        public new void DetachView()
        {
            base.DetachView();
            _compositeDisposable.Dispose();
        }

        private void ShowBoosts()
        {
            // Each boost is queried on its own; Case gets one handler for an active boost and one
            // for no active boost.
            _getActiveBoostDomainService.Execute(BoostEffect.AutoBomb)
                .Case(ShowAutoBombBoost, HideAutoBombBoost);
            _getActiveBoostDomainService.Execute(BoostEffect.AutoExtraTime)
                .Case(ShowAutoExtraTimeBoost, HideAutoExtraTimeBoost);
            _getActiveBoostDomainService.Execute(BoostEffect.AutoSecondChance)
                .Case(ShowAutoSecondChance, HideAutoSecondChance);
        }

        private void ShowAutoBombBoost(ActiveBoost boost)
        {
            GetView().ShowAutoBombBoost();
            // The hide method doubles as the completion action, so the boost is hidden when its
            // countdown runs out.
            StartBoostTimer(boost, GetView().SetAutoBombRemainingTime, HideAutoBombBoost);
        }

        private void HideAutoBombBoost()
        {
            GetView().HideAutoBombBoost();
        }

        private void ShowAutoExtraTimeBoost(ActiveBoost boost)
        {
            GetView().ShowAutoExtraTimeBoost();
            StartBoostTimer(boost, GetView().SetAutoExtraTimeRemainingTime, HideAutoExtraTimeBoost);
        }

        private void HideAutoExtraTimeBoost()
        {
            GetView().HideAutoExtraTimeBoost();
        }

        private void ShowAutoSecondChance(ActiveBoost boost)
        {
            GetView().ShowAutoSecondChanceBoost();
            StartBoostTimer(boost, GetView().SetAutoSecondChanceRemainingTime, HideAutoSecondChance);
        }

        private void HideAutoSecondChance()
        {
            GetView().HideAutoSecondChance();
        }

        /// <summary>
        /// StartWith(0) makes the first tick fire at once, then Interval fires every second. Each
        /// tick computes ActivationTime + Duration − DateTime.UtcNow, so ActivationTime is treated
        /// as UTC. TakeWhile completes the sequence at the first negative value, which runs
        /// onCompleteAction. Example: activated at 10:00:00 for 1 h, a tick at 10:59:58.5 shows
        /// "00:00:01", and a tick at 11:00:00.5 is negative, so the boost is hidden. A boost that
        /// has already expired completes on the first tick and is hidden at once.
        /// </summary>
        private void StartBoostTimer(
            ActiveBoost boost, 
            Action<TimeSpan> timeCallback, 
            Action onCompleteAction)
        {
            Observable.Interval(TimeSpan.FromSeconds(1))
                .StartWith(0)
                .Select(time => boost.ActivationTime + boost.Duration - DateTime.UtcNow)
                .TakeWhile(remainingTime => remainingTime.TotalSeconds >= 0)
                .Subscribe(timeCallback, onCompleteAction)
                .AddTo(_compositeDisposable);
        }

        private void RefreshMissionStatus()
        {
            // Case gets one handler for a current mission and one for no mission.
            _missionUseCases.GetCurrent()
                .Case(ShowMissionProgress, HideMissionProgress);
        }

        private void ShowMissionProgress(CurrentMission currentMission)
        {
            GetView().ShowMissionProgress(currentMission.GetProgress());
            var missionAssets = _missionService.GetMissionAssets();
            // The mission icon is set only when mission assets are present; otherwise the icon is
            // left as it was.
            missionAssets.IfSome(GetView().ShowMissionAsset);
        }

        private void HideMissionProgress()
        {
            GetView().HideMissionProgress();
        }

        public void CloseButtonClicked()
        {
            // The event is logged before the dialog closes; it records the selected level under
            // the Level property.
            LogStartGame();
            GetView().CloseDialog();
        }

        private void LogStartGame()
        {
            var level = _selectedLevelRepository.GetLevel();
            Dictionary<string, object> eventProperties =
                new Dictionary<string, object>() {{PropertyName.Level.ToString(), level}};
            _eventLogger.LogEventWithData(EventName.StartLevel, eventProperties);
        }
    }
}
