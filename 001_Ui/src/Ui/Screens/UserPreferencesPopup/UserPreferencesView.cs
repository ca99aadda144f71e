/*
 * Shows the preferences popup: music and sound toggles, volume sliders, notifications, language
 * and support. Start sets both sliders to whole steps from 0 to 5, creates and attaches the
 * presenter, asks it to fill the widgets, and only then adds the listeners. Every widget change
 * re-reads the whole popup and saves it through the presenter. Volumes are stored as the slider's
 * normalized fraction. Closing plays an outro animation and removes the screen a quarter second
 * later.
 */
using Assets.Scripts.Ui.Screens.Base;
using Ui.Widgets;
using Domain.Model;
using Ui.Models;
using UnityEngine;
using Utils;
using Assets.Scripts.Localization;
using Injection.Components;
using Proxy;
using Assets.Scripts.Domain.Repository;
using Sound;
using UnityEngine.UI;
using DG.Tweening;

namespace Ui.Screens.UserPreferencesPopup
{
    public class UserPreferencesView : BaseUIScreen<IUserPreferencesView>, IUserPreferencesView
    {
        private UserPreferencesPresenter _presenter;
        private ISoundManager _soundFxManager;
        public Button CloseButton;
        public UnityEngine.UI.Button ShadowBackground;
        public ToggleView ToggleMusic;
        public ToggleView ToggleSound;
        public Slider MusicVolume;
        public Slider SoundVolume;
        public Toggle Notifications;
        public LabelLocalization CurrentLanguageLabel;
        public Button Support;
        public Button LanguageButton;
        /// <summary>
        /// Set by SetSelectedLanguage. It is the only source of the language when preferences are
        /// saved, since the popup has no language widget of its own.
        /// </summary>
        private LanguageModel _selectedLanguage;
        public Animator PopupAnimator;

        private void Start()
        {
            base.Start();

            IApplicationComponent appComponent = ApplicationContext.Get().GetApplicationComponent();
            // Ranges are set before the presenter fills the sliders, so stored normalized volumes
            // map onto the 0 to 5 steps.
            ConfigureVolumeRange(MusicVolume);
            ConfigureVolumeRange(SoundVolume);
            _presenter = new UserPreferencesPresenter(appComponent.GetUserPreferencesRepository(), appComponent.GetApplicationProxy(),
                appComponent.GetGameInfoRepository(), appComponent.GetLocalizationManager());
            _presenter.AttachView(this);
            _presenter.OnViewStarted();
            _soundFxManager = appComponent.GetSoundFxManager();
            // Listeners are added after the fill is requested, so a fill that completes during
            // OnViewStarted does not trigger a save.
            AddButtonsActionsListeners();
            AddButtonsSoundsListeners();
        }

        public override int GetOrder()
        {
            return 100;
        }

        /// <summary>
        /// Routes the back press through the same close path as the close button, and returns true.
        /// </summary>
        public override bool OnBackPressed()
        {
            _presenter.CloseButtonClicked();
            return true;
        }

        /// <summary>
        /// Waits 0.25 s before CloseUI so the outro animation can play on screen.
        /// </summary>
        public void ClosePopup()
        {
            PopupAnimator.Play("GenericPopupOutro");

            DOTween.Sequence()
                .SetDelay(0.25f)
                .AppendCallback(() =>
                {
                    CloseUI();
                });
        }

        public void SetMusicActive(bool isActive)
        {
            ToggleMusic.IsOn(isActive);
            // Re-runs the slider enable check so the music slider follows the new toggle state.
            UpdateSliders();
        }

        public void SetSoundActive(bool isActive)
        {
            ToggleSound.IsOn(isActive);
            UpdateSliders();
        }

        public void SetNotificationsActive(bool isActive)
        {
            Notifications.isOn = isActive;
        }

        /// <summary>
        /// Clamps to 0..1 before setting. On the 0 to 5 slider, 0.6 becomes the value 3.
        /// </summary>
        public void SetMusicVolume(float normalizedVolume)
        {
            MusicVolume.normalizedValue = normalizedVolume.Clamp01();
        }

        public void SetSoundVolume(float normalizedVolume)
        {
            SoundVolume.normalizedValue = normalizedVolume.Clamp01();
        }

        public void SetSelectedLanguage(LanguageModel selectedLanguage)
        {
            _selectedLanguage = selectedLanguage;
            CurrentLanguageLabel.localizationId = _selectedLanguage.LocalizationId;
        }

        /// <summary>
        /// Closes this popup before opening the language popup on top.
        /// </summary>
        public void ShowSelectLanguages()
        {
            ClosePopup();
            UiManager.ShowScreenOnTop("SelectLanguagePopup", true);
        }

        public override string GetScreenPrefabName()
        {
            return "UserPreferencesPopup";
        }


        void AddButtonsSoundsListeners()
        {
            CloseButton.onClick.AddListener(PlayButtonPressed);
            ToggleSound.OnToggle += (toggle) => PlayButtonPressed();
            SoundVolume.onValueChanged.AddListener((value) => PlayButtonPressed());
            Notifications.onValueChanged.AddListener((isOn) => PlayButtonPressed());
            LanguageButton.onClick.AddListener(PlayButtonPressed);
        }

        private void AddButtonsActionsListeners()
        {
            CloseButton.onClick.AddListener(HandleCloseButton);
            ShadowBackground.onClick.AddListener(HandleCloseButton);
            ToggleMusic.OnToggle += (toggle) => HandleViewChanged();
            ToggleSound.OnToggle += (toggle) => HandleViewChanged();
            SoundVolume.onValueChanged.AddListener((value) => HandleViewChanged());
            MusicVolume.onValueChanged.AddListener((value) => HandleViewChanged());
            Notifications.onValueChanged.AddListener((isOn) => HandleViewChanged());
            Support.onClick.AddListener(HandleSupportButton);
            LanguageButton.onClick.AddListener(HandleLanguageButton);
        }

        /// <summary>
        /// Saves every setting on every change, so each slider step writes the store. The slider
        /// value 3 is saved as 0.6.
        /// </summary>
        private void HandleViewChanged()
        {
            UpdateSliders();
            _presenter.SaveUserPreferences(new UserPreferencesModel(
                 ToggleMusic.IsOn(),
                  Notifications.isOn,
                  ToggleSound.IsOn(),
                  _selectedLanguage.Language,
                  SoundVolume.normalizedValue,
                  MusicVolume.normalizedValue
             ));
        }

        /// <summary>
        /// A volume slider can only be used while its matching toggle is on.
        /// </summary>
        private void UpdateSliders()
        {
            MusicVolume.interactable = ToggleMusic.IsOn();
            SoundVolume.interactable = ToggleSound.IsOn();
        }

        private void PlayButtonPressed()
        {
            _soundFxManager.Play(SoundsId.UiPressButton);
        }

        private void HandleCloseButton()
        {
            _presenter.CloseButtonClicked();
        }

        private void HandleSupportButton()
        {
            _presenter.SupportButtonClicked();
        }

        private void HandleLanguageButton()
        {
            _presenter.LanguageButtonClicked();
        }

        /// <summary>
        /// Limits the slider to six whole steps, 0 through 5, so normalized values come in
        /// multiples of 0.2.
        /// </summary>
        void ConfigureVolumeRange(Slider sliderVolume)
        {
            sliderVolume.minValue = 0;
            sliderVolume.maxValue = 5;
            sliderVolume.wholeNumbers = true;
        }
    }
}
