/*
 * Runs the deck-building screen as a Unity view that a DeckPresenter drives. Start builds the
 * presenter and attaches to it, and the presenter's Show calls plus the screen's own setup steps
 * go into a frame-paced action queue, so binding is spread over several frames. Clicks on reserve
 * or deck cards go to the presenter, which calls back to open one shared contextual menu parented
 * under the clicked card. Pressing add-to-deck stores the reserve card in a pending swap callback.
 * The next deck card whose menu opens completes the pair through the presenter, which then calls
 * SwapCards to exchange the two card views between groups.
 */
namespace Ui.Screens.Deck
{
    using System;
    using System.Collections.Generic;
    using Injection.Components;
    using Assets.Scripts.Tutorial;
    using Assets.Scripts.Ui.Screens.Base;
    using Assets.Scripts.Ui.Screens.CardSelection;
    using Assets.Scripts.Ui.Screens.StatsScreen;
    using Assets.Scripts.Ui.Widgets.Tutorial;
    using DG.Tweening;
    using Garvotor.Logger;
    using global::Utils.Subscriber;
    using Ui.Screens.Deck.Presenter;
    using Ui.Screens.Deck.View;
    using Ui.Screens.Deck.View.Model;
    using Ui.Screens.Deck.View.Model.Factory;
    using Ui.Utils;
    using Ui.Widgets;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;
    using UnityEngine.Analytics;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using Utils;
    using Transform = UnityEngine.Transform;

    public class DeckView : BaseUIScreen<IDeckView>, IDeckView, IPointerClickHandler, IBeginDragHandler,
        IDataSettableUIScreen<CardSelectionInfo>
    {
        /// <summary>
        /// No-op swap callback used whenever no reserve card is waiting to be swapped, so invoking
        /// _swapTargetChosen never needs a null check.
        /// </summary>
        private static readonly Action<string> TransactionEmpty = _ => { };
        /// <summary>
        /// Parent under which each locked card group instance is created.
        /// </summary>
        [SerializeField] private Transform _cardGroupViewSpawnPoint;
        [SerializeField] private DeckGroupView _deckGroupView;
        [SerializeField] private ReserveGroupView _reserveGroupView;
        [SerializeField] private ToBeDiscoveredGroupView _toBeDiscoveredGroupView;
        [SerializeField] private ReplaceCardSlotView _replaceCardSlotView;
        [SerializeField] private RectTransform _deckRectTransform;
        [SerializeField] private TutorialHandHolder _tutorialHandHolder;

        private DeckPresenter _deckPresenter;
        /// <summary>
        /// Locked-group prefab, loaded from Resources on first use and cached.
        /// </summary>
        private GameObject _lockedCardGroupGameObject;
        /// <summary>
        /// Context menu prefab loaded from Resources; _contextualMenu is the single instance cloned
        /// from it and moved from card to card.
        /// </summary>
        private GameObject _cardContextMenuGameObject;
        private GameObject _contextualMenu;
        private CardContextualMenuView _cardContextualMenuView;
        /// <summary>
        /// Card whose context menu was opened last; its Canvas sorting is reset when another card
        /// is selected, and its code becomes the reserve side of a swap.
        /// </summary>
        private CollectionCardView _lastSelectedCard;
        /// <summary>
        /// Called with a deck card code whenever a deck card's menu opens; between
        /// ShowReplaceCardSlot and that click it holds a closure over the chosen reserve card.
        /// </summary>
        private Action<string> _swapTargetChosen = TransactionEmpty;
        private const string PathToLockedGroupViewPrefab = "UI/Screens/Deck/LockedCardGroupView";
        private const string PathToCardContextMenuPrefab = "UI/Views/Cards/CardContextualMenu";
        /// <summary>
        /// Set by SetData when arriving from the stats screen and consumed once by Update.
        /// </summary>
        private CardSelectionInfo _cardSelectionInfoFromStatScreen;
        private ScrollRect _deckScroll;
        private RectTransform _contextMenuRectTransform;
        private UIHighlightView _uiHighlightView;
        private BillboardHint _billboardHint;

        /// <summary>
        /// Order matters: the presenter must exist before AttachToPresenter, and attaching queues
        /// the group binds before ProgressiveLoading queues its steps, so the groups are bound
        /// first and OnUiReady runs last.
        /// </summary>
        void Start()
        {
            base.Start();
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _deckPresenter = InitializePresenter(applicationComponent);
            _uiHighlightView = applicationComponent.GetUIHighlightView();
            // Loads and caches the prefab now, so the queued InstantiateContextualMenu step only
            // has to clone it.
            GetCardContextMenu();
            AttachToPresenter();
            ProgressiveLoading();
        }

        private void ProgressiveLoading()
        {
            // Each step is queued rather than run now, so they execute on later frames after the
            // group binds already waiting in the queue.
            Action[] actions =
            {
                InstantiateContextualMenu,
                InitializeCardContextualMenuView,
                InitializeUiManager,
                OnUiReady
            };

            Array.ForEach(actions, GetActionsQueue().OnNext);
        }

        private void OnUiReady()
        {
            _deckPresenter.UiReady();
        }

        /// <summary>
        /// Created lazily on the first enqueue, which in Start is the presenter's first Show call.
        /// </summary>
        private ISubject<Action> _actionsQueue;

        private ISubject<Action> GetActionsQueue()
        {
            return _actionsQueue ?? CreateAndSubscribeToActionQueue();
        }

        /// <summary>
        /// Zip pairs the nth queued action with the nth frame tick, so a batch queued in one frame,
        /// as in Start, runs one action per frame in queue order; AddTo ends the subscription when
        /// this component is destroyed.
        /// </summary>
        private ISubject<Action> CreateAndSubscribeToActionQueue()
        {
            _actionsQueue = new Subject<Action>();
            _actionsQueue.Zip(Observable.IntervalFrame(1), (action, time) => action).Subscribe(action => action()).AddTo(this);
            return _actionsQueue;
        }

        private void InitializeUiManager()
        {
            UiManager.ShowDock();
            UiManager.ShowTopBar();
        }

        private void AttachToPresenter()
        {
            _deckPresenter.AttachView(this);
        }

        private RectTransform GetContextMenuRectTransform()
        {
            return _contextMenuRectTransform ?? (_contextMenuRectTransform = _contextualMenu.GetComponent<RectTransform>());
        }
        private ScrollRect GetDeckScroll()
        {
            return _deckScroll ?? (_deckScroll = GetComponent<ScrollRect>());
        }

        /// <summary>
        /// Wires the menu buttons to their handlers and starts the menu hidden; both the info and
        /// the upgrade buttons lead to the presenter's ShowInfo.
        /// </summary>
        private void InitializeCardContextualMenuView()
        {
            _cardContextualMenuView = GetContextualMenu().GetComponent<CardContextualMenuView>();
            _cardContextualMenuView.ShowCardInfoEventObservable
                .Subscribe(_ => OnContextMenuShowCardInfoClick());
            _cardContextualMenuView.AddCardToDeckEventObservable.Subscribe(_ => OnContextMenuAddCardToDeckClick());
            _cardContextualMenuView.UpgradeCardToDeckEventObservable.Subscribe(_ => OnContextMenuUpgradeCardClick());
            HideContextualMenu();
        }

        private void InstantiateContextualMenu()
        {
            _contextualMenu = Instantiate(GetCardContextMenu());
        }

        private GameObject GetCardContextMenu()
        {
            if (_cardContextMenuGameObject == null)
            {
                LoadCardContextMenu();
            }
            return _cardContextMenuGameObject;
        }

        /// <summary>
        /// Instantiates the menu on demand when a caller needs it before the queued
        /// InstantiateContextualMenu step has run.
        /// </summary>
        private GameObject GetContextualMenu()
        {
            if (_contextualMenu == null)
            {
                InstantiateContextualMenu();
            }

            return _contextualMenu;
        }

        private void LoadCardContextMenu()
        {
            _cardContextMenuGameObject = (GameObject) Resources.Load(PathToCardContextMenuPrefab);
        }

        private DeckPresenter InitializePresenter(IApplicationComponent applicationComponent)
        {
            return new DeckPresenter(applicationComponent.GetPlayerRepository(), new CollectionCardViewFactory(),
                applicationComponent.GetDeckUseCases(), applicationComponent.GetAmplitudeEventLogger());
        }

        /// <summary>
        /// Checks each frame for selection info from the stats screen that asks for a replacement.
        /// Once both card groups report UiReady, it selects that reserve card and starts the
        /// add-to-deck flow as if the menu button had been pressed. Clearing the info afterwards
        /// makes this happen once.
        /// </summary>
        void Update()
        {
            if (_cardSelectionInfoFromStatScreen == null) return;
            if (!_cardSelectionInfoFromStatScreen.MustReplaceCard || !IsUIReadyForActions()) return;
            _lastSelectedCard = _reserveGroupView.GetCardInGroup(_cardSelectionInfoFromStatScreen.CardCode)
                .CollectionCardView;
            _deckPresenter.ContextMenuAddCardToDeckButtonPressed();
            _cardSelectionInfoFromStatScreen = null;
        }
        
        /// <summary>
        /// Screen clicks are ignored until this returns true.
        /// </summary>
        private bool IsUIReadyForActions()
        {
            return _reserveGroupView.UiReady && _deckGroupView.UiReady;
        }

        /// <summary>
        /// The menu instance may be parented under a card, so it is destroyed explicitly; detaching
        /// lets the presenter dispose its pending deck update subscription.
        /// </summary>
        void OnDestroy()
        {
            Destroy(GetContextualMenu());
            _deckPresenter.DetachView();
        }

        /// <summary>
        /// Show methods called by the presenter only queue the bind, so the binding happens on a
        /// later frame rather than inside the presenter's call.
        /// </summary>
        public void ShowToBeDiscoveredCards(List<ToBeDiscoveredCardViewModel> toBeDiscoveredCardViewModels)
        {
            GetActionsQueue().OnNext(() => { _toBeDiscoveredGroupView.Bind(toBeDiscoveredCardViewModels); });
        }

        public void ShowCollectionCards(ReserveGroupViewModel reserveGroupViewModel,
            ICollectionCardViewFactory collectionCardViewFactory, int playerCoins)
        {
            GetActionsQueue().OnNext(() =>
            {
                _reserveGroupView.Bind(this, reserveGroupViewModel, collectionCardViewFactory, playerCoins);
            });
        }

        public void ShowDeckCards(DeckGroupViewModel deckGroupViewModel,
            ICollectionCardViewFactory collectionCardViewFactory, int playerCoins)
        {
            GetActionsQueue().OnNext(() =>
            {
                _deckGroupView.Bind(this, deckGroupViewModel, collectionCardViewFactory, playerCoins);
            });
        }

        /// <summary>
        /// Each call adds a new locked group instance under the spawn point; the presenter calls
        /// this once per locked group model.
        /// </summary>
        public void ShowLockedCards(LockedCardGroupViewModel lockedCardGroupViewModel)
        {
            GetActionsQueue().OnNext(() =>
            {
                var lockedCardGroup = Instantiate(GetLockedCardGroupGameObject(), _cardGroupViewSpawnPoint);
                var lockedCardGroupView = lockedCardGroup.GetComponent<LockedCardGroupView>();
                lockedCardGroupView.Bind(lockedCardGroupViewModel);
            });
        }

        private GameObject GetLockedCardGroupGameObject()
        {
            return _lockedCardGroupGameObject ?? (_lockedCardGroupGameObject = (GameObject) Resources.Load(PathToLockedGroupViewPrefab));
        }

        /// <summary>
        /// Opens the menu on a deck card, then passes its code to the pending swap callback. With
        /// no reserve card waiting, that callback does nothing. Otherwise it completes the swap,
        /// and the presenter hides the menu again.
        /// </summary>
        public void ShowContextualMenuOnDeckCard(CardContextualMenuModel contextMenuCardModel)
        {
            var deckCardView = _deckGroupView.GetCardInGroup(contextMenuCardModel.Code);
            var collectionCardView = deckCardView.CollectionCardView;

            GetCardContextualMenuView().SetupContextualMenuForDeck(contextMenuCardModel);
            ShowContextMenuForCard(collectionCardView);

            // For example, after reserve card "R" was chosen, clicking deck card "D" ends in
            // CardsToSwapSelected("R", "D").
            DeckCardToSwapSelected(contextMenuCardModel.Code);
            
            ScrollToTop();
        }

        private CardContextualMenuView GetCardContextualMenuView()
        {
            if (_cardContextualMenuView == null)
            {
                InitializeCardContextualMenuView();
            }

            return _cardContextualMenuView;
        }

        /// <summary>
        /// Reserve cards scroll the content so the menu under the card comes into view, whereas
        /// deck cards scroll to the top.
        /// </summary>
        public void ShowContextualMenuOnReserveCard(CardContextualMenuModel contextMenuCardModel)
        {
            var reserveCardView = _reserveGroupView.GetCardInGroup(contextMenuCardModel.Code);
            var collectionCardView = reserveCardView.CollectionCardView;

            GetCardContextualMenuView().SetupContextualMenuForReserve(contextMenuCardModel);
            ShowContextMenuForCard(collectionCardView);
            ScrollToTargetPosition(GetContextMenuRectTransform());
        }

        /// <summary>
        /// The previous card is sent back before the new card is brought forward and remembered as
        /// the last selected one.
        /// </summary>
        private void ShowContextMenuForCard(CollectionCardView collectionCardView)
        {
            SendLastSelectedCardToBottom();
            DisplayContextMenuAsCardChild(collectionCardView);
            SendCardToFront(collectionCardView);
            _lastSelectedCard = collectionCardView;
            _lastSelectedCard.AnimateSelection();
        }
        /// <summary>
        /// Reparents without keeping world position and centres the menu. Zeroing the horizontal
        /// offsets stretches it to the placeholder's width while keeping its vertical offsets, and
        /// the scale is reset to one.
        /// </summary>
        private void DisplayContextMenuAsCardChild(CollectionCardView collectionCardView)
        {
            var contextMenuRectTransform = GetContextMenuRectTransform();
            GetContextualMenu().transform.SetParent(collectionCardView.ContextualMenuPlaceHolder, false);
            GetContextualMenu().transform.localPosition = Vector3.zero;
            contextMenuRectTransform.offsetMin = new Vector2(0, contextMenuRectTransform.offsetMin.y);
            contextMenuRectTransform.offsetMax = new Vector2(0, contextMenuRectTransform.offsetMax.y);
            GetContextualMenu().transform.localScale = Vector3.one;
            ShowContextualMenu();
        }

        private void OnContextMenuShowCardInfoClick()
        {
            var cardCode = _lastSelectedCard.CardCode;
            var isCardInDeck = GetCardContextualMenuView().IsSelectedCardInDeck;
            _deckPresenter.ShowInfo(cardCode, isCardInDeck);
        }

        private void OnContextMenuUpgradeCardClick()
        {
            var cardCode = _lastSelectedCard.CardCode;
            var isCardInDeck = GetCardContextualMenuView().IsSelectedCardInDeck;
            _deckPresenter.ShowInfo(cardCode, isCardInDeck);
        }

        private void OnContextMenuAddCardToDeckClick()
        {
            _deckPresenter.ContextMenuAddCardToDeckButtonPressed();
        }

        /// <summary>
        /// Adds a Canvas if needed and overrides sorting with order 1, so the card and its child
        /// menu draw above sibling cards.
        /// </summary>
        private static void SendCardToFront(CollectionCardView collectionCardView)
        {
            var collectionCardGameObject = collectionCardView.gameObject;
            var collectionCardCanvas = collectionCardGameObject.GetComponent<Canvas>();
            if (collectionCardCanvas == null) collectionCardCanvas = collectionCardGameObject.AddComponent<Canvas>();
            collectionCardCanvas.overrideSorting = true;
            collectionCardCanvas.sortingOrder = 1;
        }

        /// <summary>
        /// Turning the override off returns the card to its normal draw order; a Canvas is added
        /// first if the card has none.
        /// </summary>
        public void SendLastSelectedCardToBottom()
        {
            if (_lastSelectedCard == null)
            {
                return;
            }

            var actualCardCanvas = _lastSelectedCard.gameObject.GetComponent<Canvas>();
            actualCardCanvas = actualCardCanvas != null
                ? actualCardCanvas
                : _lastSelectedCard.gameObject.AddComponent<Canvas>();
            actualCardCanvas.overrideSorting = false;
        }

        /// <summary>
        /// Drops any pending swap and re-activates the last selected card's GameObject.
        /// </summary>
        public void CancelSwap()
        {
            _swapTargetChosen = TransactionEmpty;
            if (_lastSelectedCard != null)
                _lastSelectedCard.gameObject.SetActive(true);
        }

        public void OnReserveClickedCard(string cardCode)
        {
            _deckPresenter.ReserveCardClicked(cardCode);
        }

        public void OnDeckClickedCard(string cardCode)
        {
            _deckPresenter.DeckCardClicked(cardCode);
        }

        /// <summary>
        /// Opens the stats screen with the info, closes this screen and hides the dock and top bar.
        /// </summary>
        public void ShowStatsScreen(StatScreenInfo info)
        {
            UiManager.ShowScreen("UnitStatsScreen", info, true);
            UiManager.CloseScreen("Deck/DeckScreen");
            UiManager.HideDock();
            UiManager.HideTopBar();
        }

        /// <summary>
        /// Expects _lastSelectedCard to be the reserve card whose add button was pressed. Its code
        /// becomes the reserve side of the pending swap, and the deck cards start their selection
        /// effect.
        /// </summary>
        public void ShowReplaceCardSlot()
        {
            HideContextualMenu();
            _replaceCardSlotView.ShowReplaceCardSlotWithCard(_lastSelectedCard.gameObject);
            BeginSwapWithReserveCard(_lastSelectedCard.CardCode);
            _deckGroupView.StartDeckSwapSelectionEffect();
        }

        public void HideReplaceCardSlot()
        {
             _replaceCardSlotView.Hide();
            _deckGroupView.StopDeckSwapSelectionEffect();
        }

        private void ShowContextualMenu()
        {
            GetContextualMenu().SetActive(true);
        }

        public void HideContextualMenu()
        {
            GetContextualMenu().SetActive(false);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!IsUIReadyForActions()) return;
            _deckPresenter.OnClickScreen();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _deckPresenter.OnDragScreen();
        }

        private void BeginSwapWithReserveCard(string reserveCardCode)
        {
            _swapTargetChosen = ReserveCardToSwapSelected(reserveCardCode);
        }

        /// <summary>
        /// Invokes whatever callback is pending; outside a swap, TransactionEmpty makes this do
        /// nothing.
        /// </summary>
        private void DeckCardToSwapSelected(string deckCardCode)
        {
            _swapTargetChosen(deckCardCode);
        }

        /// <summary>
        /// Captures the reserve code so that the later deck click supplies the other half of the
        /// pair.
        /// </summary>
        private Action<string> ReserveCardToSwapSelected(string reserveCard)
        {
            return deckCard => { SecondCardToSwapSelected(reserveCard, deckCard); };
        }


        /// <summary>
        /// The pending callback is reset before the presenter is told, so the next deck card click
        /// opens a menu instead of swapping again.
        /// </summary>
        private void SecondCardToSwapSelected(string reserveCardCode, string deckCardCode)
        {
            DLog.Info("Do swap! reserve card: " + reserveCardCode + " for  deck card: " + deckCardCode);
            ResetSwap();
            _deckPresenter.CardsToSwapSelected(reserveCardCode, deckCardCode);
        }

        /// <summary>
        /// Both sibling indices are read before either group changes. Each group then receives the
        /// other card's view together with the index of the card it loses. For example, with the
        /// deck card at index 2 and the reserve card at index 5, the deck group gets the reserve
        /// view with 2 and the reserve group gets the deck view with 5.
        /// </summary>
        public void SwapCards(string reserveCardCode, string deckCardCode)
        {
            CollectionCardView deckCardView = _deckGroupView.GetCardInGroup(deckCardCode).CollectionCardView;
            deckCardView.gameObject.SetActive(true);
            int deckCardSiblingIndex = deckCardView.transform.GetSiblingIndex();

            CollectionCardView reserveCardView =
                _reserveGroupView.GetCardInGroup(reserveCardCode).CollectionCardView;
            reserveCardView.gameObject.SetActive(true);
            int reserveCardSiblingIndex = reserveCardView.transform.GetSiblingIndex();

            _deckGroupView.SwapCards(deckCardCode, reserveCardView, deckCardSiblingIndex);
            _reserveGroupView.SwapCards(reserveCardCode, deckCardView, reserveCardSiblingIndex);
        }

        private void ResetSwap()
        {
            _swapTargetChosen = TransactionEmpty;
        }

        /// <summary>
        /// Tweens the ScrollRect's normalized vertical position to 1, its top, over 0.4 s with
        /// OutQuad easing; SetUpdate(true) keeps the tween running when Time.timeScale is 0.
        /// </summary>
        public void ScrollToTop()
        {
            var deckScroll = GetDeckScroll();

            DOTween.To(() => deckScroll.verticalNormalizedPosition,
                x => deckScroll.verticalNormalizedPosition = x,
                1, 0.4f).SetEase(Ease.OutQuad).SetUpdate(true);
        }

        /// <summary>
        /// Moves the content RectTransform itself, rather than the normalized position, to the
        /// point UnityUIUtils computes for the target, using the same 0.4 s eased, time-scale
        /// independent tween.
        /// </summary>
        private void ScrollToTargetPosition(RectTransform targetRectTransform)
        {
            Vector2 targetPosition =
                UnityUIUtils.GetScrollTargetVertical(GetDeckScroll(), _deckRectTransform, targetRectTransform, 0, 400);
            DOTween.To(
                () => _deckRectTransform.localPosition,
                x => _deckRectTransform.localPosition = x,
                new Vector3(targetPosition.x, targetPosition.y, 0), 0.4f
            ).SetEase(Ease.OutQuad).SetUpdate(true);
        }

        /// <summary>
        /// Shows the hand and lets the deck group place it on the given unit's card, passing the
        /// highlight view along.
        /// </summary>
        public void ShowTutorialHand(string unitCode)
        {
            _tutorialHandHolder.Show(true);
            _tutorialHandHolder.transform.SetParent(_tutorialHandHolder.transform.GetChild(0), false);
            _deckGroupView.ShowTutorialHand(unitCode, _tutorialHandHolder.transform, _uiHighlightView);
        }

        /// <summary>
        /// Shows the opponent search screen, hides the dock and top bar, and closes this screen.
        /// </summary>
        public void TransitionToBattle()
        {
            UiManager.ShowScreen("SearchingOpponentScreen", true);
            UiManager.HideDock();
            UiManager.HideTopBar();
            UiManager.CloseScreen("Deck/DeckScreen");
        }

        /// <summary>
        /// Only stored here; Update acts on it once the card groups are ready.
        /// </summary>
        public void SetData(CardSelectionInfo data)
        {
            _cardSelectionInfoFromStatScreen = data;
        }
    }
}
