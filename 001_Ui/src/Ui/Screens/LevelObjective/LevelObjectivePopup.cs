/*
 * Popup that explains a level before it starts. It shows the level number and the boss count, the
 * first boss's portrait, three automatic boosts with live countdowns, and the current mission's
 * progress. Awake creates the presenter from application services, attaches this view and lets the
 * presenter fill everything at once, then forces one animator evaluation. Start wires both the
 * close button and the shadow background to a single handler: the presenter logs and closes the
 * dialog, then a confirm sound plays. OnDestroy detaches the presenter, which also stops its
 * countdown timers.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui.Screens.Base;
using Garvotor.Mission.Presentation;
using Mission.Domain;
using Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Utils;

namespace Ui.Screens.LevelObjective
{
    public class LevelObjectivePopup : BaseUIScreen<ILevelObjectiveView>, ILevelObjectiveView
    {
        /// <summary>
        /// Placeholder keys filled into the localized title and enemy-count labels by
        /// ShowLevelNumber and ShowEnemyCount.
        /// </summary>
        private const string LevelParameterName = "level";
        private const string EnemyCountParamenterName = "number";
        /// <summary>
        /// Resources folder prefix; the presenter passes the first boss code, so a code "b1" would
        /// load "Textures/EnemyPortraits/b1".
        /// </summary>
        private const string PortraitBasePath = "Textures/EnemyPortraits/";

        public Button CloseButton;
        public Button ShadowBackground;

        /// <summary>
        /// Each boost has its own active sprite, while DisabledBoostSprite is shared by every
        /// hidden boost.
        /// </summary>
        public Sprite AutoBombBoostSprite;
        public Sprite AutoExtraTimeBoostSprite;
        public Sprite AutoSecondChanceBoostSprite;
        public Sprite DisabledBoostSprite;
        /// <summary>
        /// Each boost container is moved among its siblings, to the front when active and to the
        /// back when hidden, so active boosts come first in the layout.
        /// </summary>
        public Transform AutoBombBoostContainer;
        public Text AutoBombBoostRemainingTime;
        public Image AutoBombBoostIcon;
        public GameObject AutoBombBoostEffect;
        public Transform AutoExtraTimeBoostContainer;
        public Text AutoExtraTimeBoostRemainingTime;
        public Image AutoExtraTimeBoostIcon;
        public GameObject AutoExtraTimeBoostEffect;
        public Transform AutoSecondChanceBoostContainer;
        public Text AutoSecondChanceBoostRemainingTime;
        public Image AutoSecondChanceBoostIcon;
        public GameObject AutoSecondChanceBoostEffect;


        /// <summary>
        /// Icon shown in place of a mission icon when there is no current mission.
        /// </summary>
        public Sprite NoCurrentMissionSprite;
        public Image MissionIcon;
        public Text MissionProgressText;

        public Image PortraitImage;

        private LevelObjectivePresenter _presenter;
        public TextLocalization TitleText;
        public TextLocalization EnemyCountText;

        private ISoundManager _soundManager;

        /// <summary>
        /// Content is filled in Awake, which comes before Start, so the labels, portrait and boosts
        /// are set before the button wiring and base.Start.
        /// </summary>
        private void Awake()
        {
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _soundManager = applicationComponent.GetSoundFxManager();

            _presenter = new LevelObjectivePresenter(
                applicationComponent.GetSelectedLevelRepository(), 
                applicationComponent.GetLevelDefinitionRepository(),
                applicationComponent.GetActiveBoostDomainService(),
                applicationComponent.GetMissionUseCases(),
                applicationComponent.GetMissionService(),
                applicationComponent.GetAmplitudeEventLogger());

            _presenter.AttachView(this);
            _presenter.OnViewStarted();
            // Called after the presenter has set the content, so the animator's first pose is
            // applied to the filled view.
            ForceAnimate();
        }

        private void ForceAnimate()
        {
            // The Animator is optional; Update(0) evaluates the current state with no time step,
            // which applies its animated values at once without advancing the animation.
            var animator = GetComponent<Animator>();
            if (animator != null)
                animator.Update(0);
        }

        private void Start()
        {
            base.Start();

            // Both buttons share one handler, so tapping the background also logs the level start
            // and plays the confirm sound.
            CloseButton.onClick.AddListener(OnCloseButtonClicked);
            ShadowBackground.onClick.AddListener(OnCloseButtonClicked);
        }

        public void PlayIntroAnimationSound()
        {
            _soundManager.Play(SoundsId.LevelExplanationPopup);
        }

        public void ShowAutoBombBoost()
        {
            AutoBombBoostIcon.sprite = AutoBombBoostSprite;
            AutoBombBoostRemainingTime.gameObject.SetActive(true);
            // Puts an active boost at the front of its parent's children.
            AutoBombBoostContainer.SetAsFirstSibling();
            AutoBombBoostEffect.SetActive(true);
        }

        public void HideAutoBombBoost()
        {
            AutoBombBoostIcon.sprite = DisabledBoostSprite;
            AutoBombBoostRemainingTime.gameObject.SetActive(false);
            // Puts a hidden boost at the back, behind any active ones.
            AutoBombBoostContainer.SetAsLastSibling();
            AutoBombBoostEffect.SetActive(false);

        }

        public void ShowAutoExtraTimeBoost()
        {
            AutoExtraTimeBoostIcon.sprite = AutoExtraTimeBoostSprite;
            AutoExtraTimeBoostRemainingTime.gameObject.SetActive(true);
            AutoExtraTimeBoostContainer.SetAsFirstSibling();
            AutoExtraTimeBoostEffect.SetActive(true);

        }

        public void HideAutoExtraTimeBoost()
        {
            AutoExtraTimeBoostIcon.sprite = DisabledBoostSprite;
            AutoExtraTimeBoostRemainingTime.gameObject.SetActive(false);
            AutoExtraTimeBoostContainer.SetAsLastSibling();
            AutoExtraTimeBoostEffect.SetActive(false);

        }

        public void ShowAutoSecondChanceBoost()
        {
            AutoSecondChanceBoostIcon.sprite = AutoSecondChanceBoostSprite;
            AutoSecondChanceBoostRemainingTime.gameObject.SetActive(true);
            AutoSecondChanceBoostContainer.SetAsFirstSibling();
            AutoSecondChanceBoostEffect.SetActive(true);

        }

        public void HideAutoSecondChance()
        {
            AutoSecondChanceBoostIcon.sprite = DisabledBoostSprite;
            AutoSecondChanceBoostRemainingTime.gameObject.SetActive(false);
            AutoSecondChanceBoostContainer.SetAsLastSibling();
            AutoSecondChanceBoostEffect.SetActive(false);

        }

        public void SetAutoBombRemainingTime(TimeSpan remainingTime)
        {
            AutoBombBoostRemainingTime.text = FormatRemainingTime(remainingTime);
        }

        public void SetAutoExtraTimeRemainingTime(TimeSpan remainingTime)
        {
            AutoExtraTimeBoostRemainingTime.text = FormatRemainingTime(remainingTime);
        }

        public void SetAutoSecondChanceRemainingTime(TimeSpan remainingTime)
        {
            AutoSecondChanceBoostRemainingTime.text = FormatRemainingTime(remainingTime);
        }

        /// <summary>
        /// Only the Hours, Minutes and Seconds parts are used, so whole days are dropped: 1 day, 2
        /// h, 5 min and 9 s shows "02:05:09". The presenter stops the countdown before the value
        /// goes negative.
        /// </summary>
        private string FormatRemainingTime(TimeSpan remainingTime)
        {
            return $"{remainingTime.Hours:D2}:{remainingTime.Minutes:D2}:{remainingTime.Seconds:D2}";
        }

        public void ShowMissionProgress(MissionProgress progress)
        {
            MissionProgressText.gameObject.SetActive(true);
            // A progress of 3 with an objective of 10 shows "3 / 10".
            MissionProgressText.text = progress.Progress + " / " + progress.Objective;
        }

        public void ShowMissionAsset(IMissionAssets missionAssets)
        {
            MissionIcon.sprite = missionAssets.GetMissionIcon().Value;
        }

        public void HideMissionProgress()
        {
            MissionProgressText.gameObject.SetActive(false);
            // Hiding also swaps in the no-mission icon, undoing any mission icon set by
            // ShowMissionAsset.
            MissionIcon.sprite = NoCurrentMissionSprite;
        }

        public override int GetOrder()
        {
            return 100;
        }

        public void SetPortraitImage(string imagePath)
        {
            // Resources.Load returns null when no sprite exists at that path, and the image then
            // has no sprite.
            var loadedSprite = Resources.Load<Sprite>(PortraitBasePath + imagePath);
            PortraitImage.sprite = loadedSprite;
        }

        public override bool OnBackPressed()
        {
            // Back acts as the close button does, so its listeners (the level start and the round the
            // gameplay screen starts) run, and it reports the press as handled.
            CloseButton.onClick.Invoke();
            return true;
        }

        public void CloseDialog()
        {
            CloseUI();
        }

        public void ShowLevelExplanationMessage(int enemyCount, int levelNumber)
        {
            ShowLevelNumber(levelNumber);
            ShowEnemyCount(enemyCount);
        }

        /// <summary>
        /// Detaching through the presenter's own DetachView also disposes the boost countdowns, so
        /// they stop calling into this destroyed view.
        /// </summary>
        private void OnDestroy()
        {
            _presenter.DetachView();
        }

        private void ShowLevelNumber(int levelNumber)
        {
            // A new parameter map is built for each call, and RefreshDynamicLabel fills the
            // label's "level" placeholder from it.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters[LevelParameterName] = levelNumber;
            LocalizationHelper.RefreshDynamicLabel(TitleText, parameters);
        }

        private void ShowEnemyCount(int enemyCount)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters[EnemyCountParamenterName] = enemyCount;
            LocalizationHelper.RefreshDynamicLabel(EnemyCountText, parameters);
        }

        /// <summary>
        /// The presenter logs and closes the dialog first; the sound goes through the separate
        /// sound manager and is played afterwards.
        /// </summary>
        private void OnCloseButtonClicked()
        {
            _presenter.CloseButtonClicked();
            _soundManager.Play(SoundsId.LevelExplanationOkButton);
        }
    }
}
