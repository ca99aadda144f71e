/*
 * Main menu screen. Start collects the music and sound managers, the application proxy and the top
 * bar, then creates and attaches its presenter. It then starts the menu music and wires the play,
 * next-unit info and world-visualizer buttons. The presenter calls the public methods to set the
 * level label, world background and next unit, to toggle the mission, social-event and boost
 * indicators, and to move on to battle or to popups. Navigation methods open another screen
 * through UiManager, hide the dock and top bar, and close this screen. Back quits the application.
 */
using System.Collections.Generic;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.TopView;
using Boost;
using DG.Tweening;
using Garvotor.AnimatorExtensions;
using Injection.Components;
using Proxy;
using Sound;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.Main
{
    public class MainScreen : BaseUIScreen<IMainView>, IMainView
    {
        /// <summary>
        /// Resources prefix for world background prefabs; SetWorldBackground appends the path it is
        /// given.
        /// </summary>
        private const string LevelBackgroundPath = "Battlefield/Backgrounds/";
        private const string LevelParameterName = "level";
        private const string TokenTexturePath = "Textures/TokensPopup/";
        /// <summary>
        /// State names played on _nextUnitHolderAnimator when the next unit leaves for the unlock
        /// popup and when it comes back.
        /// </summary>
        private const string NextUnitVanishAnimationName = "Vanish";
        private const string NextUnitAppearAnimationName = "Appear";

        [SerializeField] private Transform _worldBackgroundHolder;
        [SerializeField] private Button _debugButton;
        [SerializeField] private TextLocalization _levelText;

        [SerializeField] private Transform _nextUnitHolder;
        [SerializeField] private Image _nextUnitIcon;
        [SerializeField] private Button _nextUnitInfoButton;
        [SerializeField] private TextLocalization _nextUnitLevelText;

        [SerializeField]
        private ParticleSystem _playButtonEffect;

        [SerializeField] private Button _playButton;
        [SerializeField] private Animator _nextUnitHolderAnimator;
        [SerializeField] private GameObject _nextUnitModalBackground;

        [SerializeField] private GameObject _missionContainer;
        [SerializeField] private GameObject _socialEventContainer;
        [SerializeField] private GameObject _activeBoostsIndicator;

        [SerializeField]
        private Button _worldVisualizerButton;
        [SerializeField]
        private GameObject _worldVisualizerPrefab;

        private MainScreenPresenter _mainScreenPresenter;
        private ISoundManager _musicManager;
        private ISoundManager _soundFxManager;
        private IApplication _application;
        private TopBarView _topBarView;

        public void Start()
        {
            base.Start();

            IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _musicManager = applicationComponent.GetMusicManager();
            _soundFxManager = applicationComponent.GetSoundFxManager();
            _application = applicationComponent.GetApplicationProxy();
            _topBarView = UiManager.GetTopBarView();
            // The presenter exists before any listener is added, so button handlers always find
            // it.
            _mainScreenPresenter = InitializePresenter(applicationComponent);

            PlayMenuMusic();
            SetDebugMode();
            // Action listeners are added before sound listeners, and UnityEvent calls them in the
            // order added, so each click reaches the presenter before the press sound plays.
            AddButtonActionListeners();
            AddButtonSoundListeners();
            AddWorldVisualizerListener();
        }

        private void AddWorldVisualizerListener()
        {
            _worldVisualizerButton.onClick.AddListener(ShowWorldVisualizerScreen);
        }

        private void ShowWorldVisualizerScreen()
        {
            // The visualizer gets its prefab directly; the main screen is then closed, and the
            // dock and top bar are hidden.
            UiManager.ShowScreen("WorldVisualizerScreen", _worldVisualizerPrefab, true);
            UiManager.CloseScreen(AppScreens.MainScreen);
            UiManager.HideDock();
            UiManager.HideTopBar();

        }

        private void AddButtonActionListeners()
        {
            _nextUnitInfoButton.onClick.AddListener(OnNextUnitInfoButtonClicked);
            _playButton.onClick.AddListener(OnPlayButtonClicked);
        }

        private void OnActiveBoostsIndicatorClicked()
        {
            _mainScreenPresenter.ActiveBoostsIndicatorPressed();
        }

        private void OnPlayButtonClicked()
        {
            _mainScreenPresenter.PlayButtonPressed();
        }

        private void OnNextUnitInfoButtonClicked()
        {
            _mainScreenPresenter.NextUnitMoreInfoPressed();
        }

        private void AddButtonSoundListeners()
        {
            _nextUnitInfoButton.onClick.AddListener(PlayButtonPressedSound);
            _playButton.onClick.AddListener(PlayButtonPressedSound);
        }

        private void PlayButtonPressedSound()
        {
            _soundFxManager.Play(SoundsId.UiPressButton);
        }

        private void PlayMenuMusic()
        {
            // Other music is stopped only when the menu song is not already playing, and
            // IgnoreIfPlaying keeps a running menu song from restarting.
            if (!_musicManager.IsPlaying(SoundsId.MenuSong))
            {
                _musicManager.StopAll();
            }
            _musicManager.Play(SoundsId.MenuSong, SoundActions.IgnoreIfPlaying);
        }

        public void OnDestroy()
        {
            _mainScreenPresenter.DetachView();
        }

        public override bool OnBackPressed()
        {
            // Back always quits the application and reports the press as handled.
            _application.Quit();
            return true;
        }

        public void GoToPolicyAndServiceScreen()
        {
            NextScreen("PolicyAndServicePopup");
        }

        public void SetWorldBackground(string path)
        {
            // Each call adds a new background instance under the holder and leaves earlier ones in
            // place; a path that loads nothing makes Instantiate throw.
            Instantiate(Resources.Load<GameObject>(LevelBackgroundPath + path), _worldBackgroundHolder);
        }

        public void SetLevel(int level)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters[LevelParameterName] = level;
            LocalizationHelper.RefreshDynamicLabel(_levelText, parameters);
        }

        public void ShowUnlockCardPopUp(string cardCodeToUnlock, string levelConfigurationPowerUpToUnlockCode,
            int attackDamage, List<string> categories)
        {
            // The modal background is shown while the vanish animation plays and is hidden just
            // before the popup opens.
            _nextUnitModalBackground.SetActive(true);
            _nextUnitHolderAnimator.Play(NextUnitVanishAnimationName);
            // The sequence from ObserveLength is delayed by one second, and Take(1) lets only its
            // first value through, so the popup opens once.
            _nextUnitHolderAnimator.GetCurrentAnimatorStateInfo(0).ObserveLength()
                .Delay(System.TimeSpan.FromSeconds(1))
                .Take(1).Subscribe(_ =>
                 {
                     _nextUnitModalBackground.SetActive(false);
                     UiManager.ShowScreen("UnlockCharacterPopUp",
                             new UnlockCardDetailData(cardCodeToUnlock, levelConfigurationPowerUpToUnlockCode, attackDamage,
                                 categories, OnUnlockUnitPopUpAccept), true);
                     // The presenter is told the animation finished only after the unlock popup
                     // has been requested.
                     _mainScreenPresenter.AnimationFinished();
                 });
        }

        /// <summary>
        /// Runs when the unlock popup is accepted: the presenter is told first, then the next unit
        /// holder plays its appear animation.
        /// </summary>
        private void OnUnlockUnitPopUpAccept()
        {
            _mainScreenPresenter.UnlockUnitPopUpAccepted();
            _nextUnitHolderAnimator.Play(NextUnitAppearAnimationName);
        }

        public void SetNextUnit(string unitCode, int level)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters[LevelParameterName] = level;
            LocalizationHelper.RefreshDynamicLabel(_nextUnitLevelText, parameters);
            // The unit code names a sprite under the tokens texture folder; a missing sprite loads
            // as null.
            Sprite sprite = Resources.Load<Sprite>(TokenTexturePath + unitCode);
            _nextUnitIcon.sprite = sprite;
        }

        public void HideNextUnit()
        {
            _nextUnitHolder.gameObject.SetActive(false);
        }

        /// <summary>
        /// Stop then Play restarts the particle effect even if it is already running. The tween
        /// then counts an integer from prevLevel to currentLevel over 1.5 seconds and relocalizes
        /// the label on each update, so going from 4 to 7 passes through 5 and 6.
        /// </summary>
        public void RefreshCurrentLevel(int prevLevel, int currentLevel)
        {
            // The tween's setter writes into this local copy, and the OnUpdate callback reads it.
            var previousLevel = prevLevel;
            _playButtonEffect.Stop();
            _playButtonEffect.Play();

            DOTween.To(() => previousLevel, x => previousLevel = x, currentLevel, 1.5f)
                .OnUpdate(() => { SetLevel(previousLevel); });
        }

        private void SetDebugMode()
        {
        }

        private void ShowDebugScreen()
        {
        }

        public void TransitionToBattle()
        {
            // The top bar is asked to show one energy being consumed, with GoToLoadingScreen as
            // the callback.
            _topBarView.ShowConsumeEnergyInTopBar(1, GoToLoadingScreen);
        }

        private void GoToLoadingScreen()
        {
            // The next screen is shown before this one is closed.
            UiManager.ShowScreen("SearchingOpponentScreen", true);
            UiManager.HideDock();
            UiManager.HideTopBar();
            UiManager.CloseScreen(AppScreens.MainScreen);
        }

        public void DisablePlayButton()
        {
            _playButton.interactable = false;
        }

        public void ShowOutOfEnergyPopUp()
        {
            // Popups opened on top leave the main screen, the dock and the top bar in place,
            // unlike NextScreen.
            UiManager.ShowScreenOnTop("OutOfEnergyPopUp", true);
        }

        public void ShowNoMoreLevelsPopUp()
        {
            UiManager.ShowScreenOnTop("NoMoreLevelsPopup", true);
        }

        private void NextScreen(string nextScreen)
        {
            // Closes this screen through CloseUI, where the visualizer and loading paths close it
            // by its AppScreens entry.
            UiManager.ShowScreen(nextScreen, true);
            UiManager.HideDock();
            UiManager.HideTopBar();
            CloseUI();
        }

        public void ShowMissionProgress()
        {
            _missionContainer.SetActive(true);
        }

        public void HideMissionProgress()
        {
            _missionContainer.SetActive(false);
        }
        
        public void ShowSocialEventProgress()
        {
            _socialEventContainer.SetActive(true);
        }
        
        public void HideSocialEventProgress()
        {
            _socialEventContainer.SetActive(false);
        }

        public void ShowActiveGameplayBoostsIndicator(bool show)
        {
            _activeBoostsIndicator.gameObject.SetActive(show);
        }

        public void ShowActiveGameplayBoostToolTip()
        {
            // Passes a localization key to the modal text.
            UiManager.ShowModalText("TID_active_gameplay_boost_tooltip");
        }

        private MainScreenPresenter InitializePresenter(
            IApplicationComponent applicationComponent)
        {
            var presenter = new MainScreenPresenter(
                applicationComponent.GetTutorialManager(),
                applicationComponent.GetSelectedLevelRepository(),
                applicationComponent.GetLevelDefinitionRepository(),
                applicationComponent.GetPlayerRepository(),
                applicationComponent.GetUnlockCardRepository(),
                applicationComponent.GetUnitLevelStatsRepository(),
                applicationComponent.GetAmplitudeEventLogger(),
                applicationComponent.GetUIManager(),
                applicationComponent.GetGetCurrentWorldUseCase(),
                applicationComponent.GetPlayerEnergyRepository(),
                applicationComponent.GetActiveBoostDomainService());
                
            // Attached before the presenter is returned and stored, so the view is in place for
            // any later presenter call.
            presenter.AttachView(this);
            return presenter;
        }
    }
}
