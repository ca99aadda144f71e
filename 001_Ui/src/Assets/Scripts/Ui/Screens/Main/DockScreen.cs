/*
 * Builds a dock of three buttons (main, cards and shop) from a prefab during Awake and sends each
 * press to the UiManager, which clears its screens and opens the chosen one. Each button gets two
 * click listeners: its own screen action and a shared click sound. A press of the button recorded
 * as last accepted is ignored, so tapping the current tab opens nothing. The dock is also a
 * back-button handler: while it is not hidden and the recorded screen is not the main screen, back
 * returns to main. UIManager must be assigned before any screen is opened, because every show path
 * calls it directly.
 */
using System.Collections.Generic;
using Assets.Scripts.Ui.Screens.CardSelection;
using Assets.Scripts.Utils;
using Injection.Components;
using Sound;
using Ui.BackButton;
using Ui.Base;
using Ui.Screens.Deck.Presenter;
using Ui.Widgets;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Utils;

namespace Assets.Scripts.Ui.Screens.Main
{
    public class DockScreen : MonoBehaviour, IBackPressedHandler
    {
        /// <summary>
        /// Ids used as keys into _buttons; they only need to be distinct.
        /// </summary>
        private const int MainButton = 0;
        private const int CardsButton = 1;
        private const int ShopButton = 2;

        [SerializeField]
        private DockButtonView _buttonPrefab;

        [SerializeField]
        private Sprite _iconMainMenu;

        [SerializeField]
        private Sprite _iconCardsMenu;

        [SerializeField]
        private Sprite _iconShopMenu;

        [SerializeField]
        private Transform _buttonContainer;

        /// <summary>
        /// Maps each button id to the Unity Button inside its instantiated DockButtonView;
        /// AddButton fills it during Awake.
        /// </summary>
        private readonly Dictionary<int, Button> _buttons = new Dictionary<int, Button>();
        /// <summary>
        /// Button whose press was last accepted; OnButtonPressed compares each new press against it
        /// to drop repeats.
        /// </summary>
        private Button _lastPressed;
        private Transform _parent;
        private UiManager _uiManager;
        /// <summary>
        /// Name of the screen the dock last opened; ShouldIgnoreBackButton compares it with
        /// AppScreens.MainScreen.
        /// </summary>
        private string _currentScreen;
        /// <summary>
        /// Set at the end of Awake; until then Hide leaves _isHidden unchanged.
        /// </summary>
        private bool _isReady;
        private bool _isHidden;
        private DockButtonView _cardsMenuItem;
        private DockButtonView _homeMenuItem;
        private ISoundManager _soundFxManager;
        private IDeckUseCases _deckUseCases;

        /// <summary>
        /// Order matters here. SelectMainButtonAsPressed reads _homeMenuItem and
        /// _buttons[MainButton], so it must run after both buttons are added. Because the main
        /// button starts as the last one pressed, a first tap on main is ignored.
        /// </summary>
        public void Awake()
        {
            InjectDependencies();
            AddHomeButton();
            AddDeckButton();
            AddButton(ShopButton, ShowShopScreen, _iconShopMenu);
            SelectMainButtonAsPressed();
            _isReady = true;
        }

        private void InjectDependencies()
        {
            IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _soundFxManager = applicationComponent.GetSoundFxManager();
            _deckUseCases = applicationComponent.GetDeckUseCases();
        }

        /// <summary>
        /// Only sets the dock's state to match the main screen, so the first main tap is treated as
        /// a repeat. No screen is opened through the UiManager here.
        /// </summary>
        private void SelectMainButtonAsPressed()
        {
            _currentScreen = AppScreens.MainScreen;
            _lastPressed = GetButton(MainButton);
            _homeMenuItem.SetSelected(true);
        }

        private void AddDeckButton()
        {
            _cardsMenuItem = AddButton(CardsButton, ShowDeckScreen, _iconCardsMenu);
        }
        private void AddHomeButton()
        {
            _homeMenuItem = AddButton(MainButton, ShowMainScreen, _iconMainMenu);
            // Only the home item hides its badge at creation; RefreshUpgradeableCardsBadge later
            // updates the cards item alone.
            _homeMenuItem.HideBadge();
        }

        public UiManager UIManager
        {
            get { return _uiManager; }
            set { _uiManager = value; }
        }

        private Button GetButton(int id)
        {
            // Throws KeyNotFoundException for an id that was never added. Awake adds the three id
            // constants.
            return _buttons[id];
        }

        /// <summary>
        /// Buttons are parented to _buttonContainer in call order: main, cards, shop. The screen
        /// callback is added before the sound listener, so it runs first on click. The sound still
        /// plays when the press is rejected as a repeat.
        /// </summary>
        private DockButtonView AddButton(int id, UnityAction callback, Sprite icon)
        {
            DockButtonView instance = Instantiate(_buttonPrefab, _buttonContainer);
            instance.SetIcon(icon);
            _buttons[id] = instance.GetButton();
            _buttons[id].onClick.AddListener(callback);
            _buttons[id].onClick.AddListener(OnCommonButtonPressed);
            return instance;
        }

        /// <summary>
        /// Accepts a press only when it differs from the last accepted one. Example: main was last,
        /// so a cards tap returns true and records cards, and a second cards tap returns false.
        /// </summary>
        private bool OnButtonPressed(Button btn)
        {
            if (btn == _lastPressed)
            {
                return false;
            }

            _lastPressed = btn;
            return true;
        }

        /// <summary>
        /// Also reached from OnBackPressed. It toggles only the home and cards highlights, so the
        /// shop has no highlight to clear.
        /// </summary>
        public void ShowMainScreen()
        {
            var btn = GetButton(MainButton);
            if (!OnButtonPressed(btn))
            {
                return;
            }
            ShowScreen(AppScreens.MainScreen);
            _homeMenuItem.SetSelected(true);
            _cardsMenuItem.SetSelected(false);
        }
        
        private void ShowDeckScreen()
        {
            var btn = GetButton(CardsButton);
            if (!OnButtonPressed(btn))
            {
                return;
            }
            ShowScreen("Deck/DeckScreen");
            _homeMenuItem.SetSelected(false);
            _cardsMenuItem.SetSelected(true);
        }

        /// <summary>
        /// Unlike the parameterless overload, this one opens the deck with selection data and
        /// leaves both highlights unchanged.
        /// </summary>
        public void ShowDeckScreen(CardSelectionInfo cardSelectionInfo)
        {
            var btn = GetButton(CardsButton);
            if (!OnButtonPressed(btn))
            {
                return;
            }

            ShowScreenWithData("Deck/DeckScreen", cardSelectionInfo);
        }
        /// <summary>
        /// Same steps as ShowScreen, but passes the selection info on to the UiManager.
        /// </summary>
        private void ShowScreenWithData(string screenName, CardSelectionInfo cardSelectionInfo)
        {
            _uiManager.ClearScreens();
            _uiManager.ShowScreen(screenName, cardSelectionInfo, true);
            _currentScreen = screenName;
        }

        /// <summary>
        /// Opens the shop, unless the shop button was the last one pressed. The tab highlights are
        /// left as they are.
        /// </summary>
        public void ShowShopScreen()
        {
            if (OnButtonPressed(GetButton(ShopButton)))
            {
                ShowScreen("ShopScreen");
            }
        }

        /// <summary>
        /// Runs on every dock click, including presses that OnButtonPressed rejects.
        /// </summary>
        private void OnCommonButtonPressed()
        {
            _soundFxManager.Play(SoundsId.OnLane);
        }

        /// <summary>
        /// Clears the manager's screens before showing the new one. It records the name so the back
        /// button knows where the dock is.
        /// </summary>
        void ShowScreen(string screenName)
        {
            _uiManager.ClearScreens();
            _uiManager.ShowScreen(screenName, true);
            _currentScreen = screenName;
        }

        /// <summary>
        /// Changes no GameObject state. It clears the hidden flag and recomputes the cards badge
        /// each time the dock is shown.
        /// </summary>
        public void Show()
        {
            _isHidden = false;
            RefreshUpgradeableCardsBadge();
        }

        private void RefreshUpgradeableCardsBadge()
        {
            var upgradeableCardCount = _deckUseCases.GetUpgradeableCardsCount();
            // A count of 3 shows a badge with 3; a count of zero or less hides it.
            if (upgradeableCardCount > 0)
            {
                _cardsMenuItem.ShowBadge(upgradeableCardCount);
            } else
            {
                _cardsMenuItem.HideBadge();
            }
        }

        /// <summary>
        /// Calls made before Awake has finished are ignored, so the dock stays marked as visible.
        /// </summary>
        public void Hide()
        {
            if (!_isReady)
            {
                return;
            }
            _isHidden = true;
        }

        public bool IsHidden()
        {
            return _isHidden;
        }

        /// <summary>
        /// Records main as the last button and the current screen without opening anything or
        /// changing highlights. The result of OnButtonPressed is discarded, since the end state is
        /// the same either way.
        /// </summary>
        public void Reset()
        {
            OnButtonPressed(GetButton(MainButton));
            _currentScreen = AppScreens.MainScreen;
        }

        public int GetOrder()
        {
            return 200;
        }

        /// <summary>
        /// Returns false (not handled) when the dock is hidden or already on main; otherwise it
        /// navigates to main and returns true.
        /// </summary>
        public bool OnBackPressed()
        {
            if (ShouldIgnoreBackButton())
            {
                return false;
            }

            ShowMainScreen();
            return true;
        }

        private bool ShouldIgnoreBackButton()
        {
            // _currentScreen is first set in SelectMainButtonAsPressed during Awake.
            return IsHidden() || _currentScreen.Equals(AppScreens.MainScreen);
        }

        /// <summary>
        /// Wraps the card code in a CardSelectionInfo and opens the deck through the private
        /// overload. Highlights are left as they are.
        /// </summary>
        public void ShowDeckScreen(string cardCode)
        {
            if (!OnButtonPressed(GetButton(CardsButton)))
            {
                return;
            }
            ShowScreen("Deck/DeckScreen", new CardSelectionInfo(cardCode, true, false));
        }

       
        private void ShowScreen(string screenName, CardSelectionInfo focusCardDeckData)
        {
            _uiManager.ClearScreens();
            _uiManager.ShowScreen(screenName, focusCardDeckData, true);
            _currentScreen = screenName;
        }

        /// <summary>
        /// Toggles every button added in Awake; _lastPressed and the highlights are unchanged.
        /// </summary>
        public void Interactable(bool isInteractable)
        {
            _buttons.Values.ForEach(button => button.interactable = isInteractable);
        }
    }
}
