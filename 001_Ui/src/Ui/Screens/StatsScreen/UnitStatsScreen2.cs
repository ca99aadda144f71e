/*
 * Unity screen that shows one unit card: its stats, name, level, card progress, upgrade cost and a
 * 3D portrait model. It also acts as the IStat2View handed to Stats2Presenter. SetData stores the
 * card code and the deck and popup flags, and creates the presenter once. Start then resolves
 * services from the application context, wires the buttons, attaches this screen to the presenter
 * and initializes it with the stored card, so SetData must run before Start. Public setters such
 * as SetName, SetProgress, ShowMaxLevel and the button toggles are the view side the presenter
 * receives. Closing returns to the deck screen, either through the dock or as a full screen, and
 * tells it whether the card should replace one in the deck. The screen also handles the level-up
 * animation and sound, the upgrade tutorial highlight and the back button.
 */
using Data;
using DG.Tweening;
using Injection.Components;
using Utils.Subscriber;
using System;
using System.Collections.Generic;
using Assets.Scripts.Localization;
using Assets.Scripts.Tutorial;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.CardSelection;
using Assets.Scripts.Ui.Screens.StatsScreen;
using Ui.Screens.Deck.View;
using Assets.Scripts.Ui.Widgets.Tutorial;
using Garvotor.UI;
using Sound;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Ui.Screens.StatsScreen
{
    using UnityEngine.UI;
    using Utils;

    public class UnitStatsScreen2 : BaseUIScreen<IStat2View>, IStat2View, IDataSettableUIScreen<StatScreenInfo>, IPointerClickHandler
    {
        /// <summary>
        /// Resources folder prefix; LoadPreviewModel appends the model name to it.
        /// </summary>
        private const string CharactersPath = "Characters/Portraits/";
        private const string UnitLevelUpTutorialKey = "tuto_12";
        private const string TidTipNotEnoughCoins = "TID_tip_not_enough_coins";
        private const string LevelToolTipKey = "TID_level_tooltip";
        /// <summary>
        /// Parameter names used in the level tooltip template built by ShowLevelTip.
        /// </summary>
        private const string CardLevelParameter = "cardLevel";
        private const string CardCodeParameter = "cardCode";

        public GameObject StatsContainer;
        public Button CloseButton;
        public Button UpgradeButton;
        public Button AddButton;
        public Text UpgradeCostText;
        public Text CostText;
        public Text NameText;
        public Text LevelText;
        public GameObject ProgressFillingContainer;
        public GameObject ProgressReadyContainer;
        public GameObject ProgressBarMax;
        public Text ProgressText;
        public Text ProgressReadyText;
        public Text ProgressFullText;
        public Text UnitTypeDescription;
        public Text UnitRarityText;
        public GameObject UnitNameLayout;
        public GameObject TutorialHolder;
        public DragRotator Rotator;
        public GameObject TutorialHandHolder;
        public Transform ModelPreviewRoot;
        public GameObject MaxLevelContainer;
        public Slider ProgressBar;
        public Button LevelButton;

        [SerializeField] private RarityTypeGradientDictionary _cardRingRarityColors;
        [SerializeField] private UIGradient TopPartRarityGradient;
        [SerializeField] private RarityTypeGradientDictionary _backRarityColors;
        [SerializeField] private UIGradient BackRarityGradient;

        private ISoundManager _soundFxManager;
        private ISoundManager _musicManager;
        private string _cardCode;
        private bool _isInDeck;
        private bool _isFromPopup;
        private GameObject _previewModelGo;
        private Stats2Presenter _statPresenter;
        private StatsContainer _statsContainerBehavior;
        private BillboardHintFactory _billboardHintFactory;
        private UIHighlightView _uiHighlightView;
        /// <summary>
        /// Starts as a no-op, so back presses before Start do nothing. Start and HideCardLevelUp
        /// later set it to OnCloseButton.
        /// </summary>
        private Action _onBackPressed = () => { };
        /// <summary>
        /// While true, any click on the screen dismisses the tutorial through OnPointerClick.
        /// </summary>
        private bool _showingTutorial;
        private ILocalizationManager _localizationManager;

        public void Start()
        {
            base.Start();
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _soundFxManager = applicationComponent.GetSoundFxManager();
            _musicManager = applicationComponent.GetMusicManager();
            _uiHighlightView = applicationComponent.GetUIHighlightView();
            _localizationManager = applicationComponent.GetLocalizationManager();
            _billboardHintFactory = new BillboardHintFactory();

            // The sound listeners are added before the action listeners, so on each press the
            // click sound is invoked before the button's action runs (for example, before
            // CloseScreen).
            CloseButton.onClick.AddListener(OnCommonButtonPressed);
            UpgradeButton.onClick.AddListener(OnCommonButtonPressed);
            AddButton.onClick.AddListener(OnCommonButtonPressed);
            LevelButton.onClick.AddListener(OnCommonButtonPressed);

            CloseButton.onClick.AddListener(OnCloseButton);
            UpgradeButton.onClick.AddListener(OnUpgradeButton);
            AddButton.onClick.AddListener(OnAddButton);
            LevelButton.onClick.AddListener(OnLevelButtonPressed);

            UiManager.ShowTopBar();
            // _statPresenter is created in SetData, via InitWithCardModel, and not here, so Start
            // depends on SetData having run first.
            _statPresenter.AttachView(this);
            _statPresenter.InitializeInfoWithCardModel(_cardCode, _isInDeck);
            _onBackPressed = OnCloseButton;
        }

        public void InitializeStats(string cardCode, int level)
        {
            var unitInfo = new UnitStatInfo(cardCode, level);
            // UpdateStats later uses this cached component, so InitializeStats must run before any
            // UpdateStats call.
            _statsContainerBehavior = StatsContainer.GetComponent<StatsContainer>();
            _statsContainerBehavior.Initialize(unitInfo);

            SetGameObjectNameForDebuggingPurposes(cardCode);
        }

        private void SetGameObjectNameForDebuggingPurposes(string cardCode)
        {
            var gameObject = base.gameObject;
            // Each call adds another suffix, so calling it twice with "c1" makes a GameObject
            // named X into X_c1_c1.
            gameObject.name += "_" + cardCode;
        }

        private void OnCloseUpgrade()
        {
            // ShowCardLevelUp schedules this call two seconds after the level-up animation starts.
            _statPresenter.DismissUpgrade(_cardCode);
        }

        public void SetName(string unitCode)
        {
            // The unit code is passed to the template under the key "code"; SetLevel uses "level"
            // in the same way.
            var unitName = new Dictionary<string, object> {["code"] = unitCode};
            LocalizationHelper.RefreshTemplateLabel(NameText.GetComponent<LabelLocalization>(), unitName);
        }

        public void SetLevel(int level)
        {
            var stringToDisplatLevel = new Dictionary<string, object>
            {
                ["level"] = level
            };
            LocalizationHelper.RefreshDynamicLabel(LevelText.GetComponent<LabelLocalization>(), stringToDisplatLevel);
        }

        public void SetProgress(int value, int total)
        {
            var progressString = value + "/" + total;
            ProgressText.text = progressString;
            // maxValue is set before value because a Slider clamps value to its range. With an old
            // max of 10, a new total of 20 and a value of 15, setting value first would clamp it
            // to 10.
            ProgressBar.maxValue = total;
            ProgressBar.value = value;
            // The filling and ready texts both show "value/total", for example "15/20"; the full
            // text shows only "15".
            ProgressReadyText.text = progressString;
            ProgressFullText.text = value.ToString();
        }

        public void ShowProgress(bool enabled)
        {
            ProgressFillingContainer.SetActive(enabled);
        }

        public void ShowProgressReady(bool enabled)
        {
            ProgressReadyContainer.SetActive(enabled);
        }

        public void ShowMaxLevel(bool enabled)
        {
            // At max level the upgrade button is hidden and both max-level elements are shown, and
            // the reverse applies below max.
            UpgradeButton.gameObject.SetActive(!enabled);
            MaxLevelContainer.SetActive(enabled);
            ProgressBarMax.SetActive(enabled);
        }

        public void SetUpgradeCost(int cost)
        {
            UpgradeCostText.text = cost.ToString();
        }

        public void OnCommonButtonPressed()
        {
            _soundFxManager.Play(SoundsId.UiPressButton);
        }

        public void OnCloseButton()
        {
            CloseScreen(_cardCode, _isInDeck, false);
        }

        public void OnUpgradeButton()
        {
            _statPresenter.UpgradeUnit(_cardCode);
        }

        public void OnAddButton()
        {
            CloseScreen(_cardCode, _isInDeck, true);
        }

        private void OnLevelButtonPressed()
        {
            _statPresenter.LevelPressed();
        }

        private void CloseScreen(string cardCode, bool isInDeck, bool mustReplace)
        {
            // mustReplace is true when the screen is left through the Add button and false when it
            // is left through Close.
            var deckScreenInfo = new CardSelectionInfo(cardCode, isInDeck, mustReplace);

            // Opened from a popup, the deck is shown through the dock; otherwise the deck screen
            // is opened by its path.
            if (_isFromPopup)
            {
                UiManager.GetDock().ShowDeckScreen(deckScreenInfo);
            }
            else
            {
                UiManager.ShowScreen("Deck/DeckScreen", deckScreenInfo, true);
            }

            // The deck screen is shown before this screen is closed, and then the dock and top bar
            // are restored.
            UiManager.CloseScreen("UnitStatsScreen");
            UiManager.ShowDock();
            UiManager.ShowTopBar();
        }

        public void LoadPreviewModel(string modelName)
        {
            // Only one model is instantiated per screen, so later calls keep the first model.
            if (_previewModelGo != null)
                return;
            // For example, modelName "Hero" loads "Characters/Portraits/Hero". If no such prefab
            // exists, nothing is created and _previewModelGo stays null.
            var prefab = Resources.Load(CharactersPath + modelName, typeof(GameObject)) as GameObject;

            if (prefab != null)
            {
                _previewModelGo = Instantiate(prefab);
                // Passing false keeps the prefab's local transform values, and the next line then
                // puts the model at the root's origin.
                _previewModelGo.transform.SetParent(ModelPreviewRoot, false);
                _previewModelGo.transform.localPosition = Vector3.zero;
                _previewModelGo.gameObject.SetLayer(9, true);
            }
        }

        public void ShowUpgradeButton(bool active)
        {
            UpgradeButton.gameObject.SetActive(active);
        }

        public void SetUpgradeButtonInteractable(bool interactable)
        {
            UpgradeButton.interactable = interactable;
        }

        public void SetAddButtonVisibility(bool interactable)
        {
            AddButton.interactable = interactable;
        }

        public void SetCloseButtonInteractable(bool interactable)
        {
            CloseButton.interactable = interactable;
        }

        public void SetData(StatScreenInfo info)
        {
            _isInDeck = info.IsInDeck;
            _cardCode = info.CardCode;
            _isFromPopup = info.IsFromPopup;

            // The presenter is built only on the first SetData call and reused on later ones.
            InitWithCardModel(_cardCode, _isInDeck);
        }

        public void UpdateStats(string cardCode, int cardLevel)
        {
            var unitInfo = new UnitStatInfo(cardCode, cardLevel);
            _statsContainerBehavior.ChangeUnitInfo(unitInfo);
        }

        private void InitWithCardModel(string cardCode, bool isInDeck)
        {
            if (_statPresenter == null)
            {
                var component = ApplicationContext.Get().GetApplicationComponent();
                _statPresenter = new Stats2Presenter(component.GetUpgradeCardUseCase(), component.GetUserCardCollectionUseCase());
            }
            _cardCode = cardCode;
            _isInDeck = isInDeck;
        }

        public void RefreshTopBarView()
        {
            UiManager.RefreshTopBarInfo();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks are ignored unless the tutorial is showing.
            if (_showingTutorial)
            {
                DismissTutorial();
            }
        }

        private void DismissTutorial()
        {
            _showingTutorial = false;
            TutorialHolder.SetActive(false);
            // This undoes the blocking set up by ShowCardToLevelUpHand.
            _uiHighlightView.UnblockAllUIElements();
            _uiHighlightView.HideHighlights(0.5f);
        }

        public void ShowCardLevelUp()
        {
            // SetDelay holds the sequence for two seconds, so OnCloseUpgrade runs after the
            // animation below has started.
            DOTween.Sequence().AppendCallback(() => { OnCloseUpgrade(); }).SetDelay(2);
            // This needs a model already loaded by LoadPreviewModel, with an Animator on its root
            // that has a "LevelUp" state.
            var championAnimator = _previewModelGo.transform.GetComponent<Animator>();
            championAnimator.Play("LevelUp");
            _statsContainerBehavior.AnimateLevelUpStats();
        }

        public void HideCardLevelUp()
        {
            _onBackPressed = OnCloseButton;
        }

        public void ResetChampionPosition()
        {
            Rotator.Reset();
        }

        public void ShowCardToLevelUpHand()
        {
            TutorialHandHolder.SetActive(true);
            // This screen and the upgrade button are passed to the highlight view for blocking,
            // and the upgrade button and name elements are highlighted; DismissTutorial releases
            // the blocking.
            _uiHighlightView.BlockUIElements(gameObject, UpgradeButton.gameObject);
            _uiHighlightView.SetUIElements(UpgradeButton.gameObject, NameText.gameObject, UnitNameLayout.gameObject).HighlightElements(0.5f);
        }

        public void HideCardToLevelUpHand()
        {
            TutorialHandHolder.SetActive(false);
        }

        public void PlayUpgradeSound()
        {
            // The menu song is stopped so the level-up sound plays alone; StopUpgradeSound starts
            // the menu song again.
            _musicManager.StopBySoundId(SoundsId.MenuSong);
            _musicManager.Play(SoundsId.UnitLevelUp);
        }

        public void StopUpgradeSound()
        {
            _musicManager.Play(SoundsId.MenuSong);
        }

        public void ShowLevelTip(string cardCode, int level)
        {
            // Fills the tooltip template with the card code and level under the parameter names
            // defined at the top of the class.
            var cardLevelTipInfo = new Dictionary<string, object> {
                [CardCodeParameter] = cardCode,
                [CardLevelParameter] = level
            };
            UiManager.ShowModalText(LevelToolTipKey, cardLevelTipInfo);
        }

        public void ShowNotEnoughCoinsModalText()
        {
            UiManager.ShowModalText(TidTipNotEnoughCoins);
        }

        public override bool OnBackPressed()
        {
            _onBackPressed();
            // Returns true whatever action _onBackPressed currently holds.
            return true;
        }

        /// <summary>
        /// This explicit interface implementation forwards to the inherited GetUiResolution.
        /// </summary>
        IRxHttpResolution BaseViewContract.GetUiResolution()
        {
            return GetUiResolution();
        }

    }
}
