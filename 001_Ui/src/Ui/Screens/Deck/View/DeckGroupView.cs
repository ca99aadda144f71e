using DG.Tweening;
using UniRx;

namespace Ui.Screens.Deck.View {
/// <summary>
/// Deck row. Bind creates one card view per deck card through the factory, keys them by card code,
/// and sets UiReady when the list has been fully emitted. Clicks go card, then DeckCardView, then
/// this group, then DeckView. A swap unregisters the outgoing card and stops its click forwarding,
/// then reparents the incoming view at a grid index and registers it. Bind must run before the
/// other methods, since it creates the map.
/// </summary>
public class DeckGroupView : UnityEngine.MonoBehaviour {
    public bool UiReady { get; private set; }
    public UnityEngine.Transform CardGroup;
    public UnityEngine.UI.Text AverageCost;
    private const string PathToPrefab = "UI/Views/Cards/CollectionCard";
    private DeckView _deckView;
    private System.Collections.Generic.Dictionary<string, DeckCardView> _groupDeckCardViews;
    private Ui.Screens.Deck.View.Model.Factory.ICollectionCardViewFactory _collectionCardViewFactory;
    private int _playerCoins;

    public void Bind(DeckView deckView, Ui.Screens.Deck.View.Model.DeckGroupViewModel deckGroupViewModel, Ui.Screens.Deck.View.Model.Factory.ICollectionCardViewFactory collectionCardViewFactory, int playerCoins) {
        _collectionCardViewFactory = collectionCardViewFactory;
        _groupDeckCardViews = new System.Collections.Generic.Dictionary<string, DeckCardView>();
        _deckView = deckView;
        _playerCoins = playerCoins;
        // Format "0.0" keeps one decimal: 3.5 shows "3.5" and 4 shows "4.0".
        AverageCost.text = deckGroupViewModel.AverageCost.ToString("0.0");
        deckGroupViewModel.DeckCardViewModels.ToObservable()
            .Subscribe(CreateCollectionCardView, () => UiReady = true);
    }

    private void CreateCollectionCardView(Domain.Model.Card.PlayerCard playerCard) {
        CollectionCardView collectionCardView = _collectionCardViewFactory.Create(PathToPrefab, CardGroup, playerCard, _playerCoins);
        DeckCardView deckCardView = CreateDeckCardViewInGroup(collectionCardView);
        // Dictionary.Add throws ArgumentException if two deck cards share a code.
        _groupDeckCardViews.Add(playerCard.Code, deckCardView);
        UnityEngine.CanvasGroup canvasGroup = collectionCardView.GetComponent<UnityEngine.CanvasGroup>();
        // Starts fully transparent and fades to opaque over 0.4 s.
        canvasGroup.alpha = 0f;
        canvasGroup.DOFade(1f, 0.4f);
        Ui.Screens.Deck.View.Model.CardEffects.FadeIn(collectionCardView);
    }

    private DeckCardView CreateDeckCardViewInGroup(CollectionCardView collectionCardView) {
        return new DeckCardView(collectionCardView, this);
    }

    public void OnClickedCard(string cardCode) {
        _deckView.OnDeckClickedCard(cardCode);
    }

    public DeckCardView GetCardInGroup(string cardCode) {
        Garvotor.Logger.DLog.InfoFormat(" GET CARD {0} FROM  DECK MAP!", new object[] { cardCode });
        // The indexer throws KeyNotFoundException when the code is not in the deck map.
        return _groupDeckCardViews[cardCode];
    }

    public void SwapCards(string cardCodeToRemoveFromDeck, CollectionCardView cardToAdd, int positionInGrid) {
        // Removal comes first, so swapping a card for another with the same code does not hit a
        // duplicate key.
        RemoveCard(cardCodeToRemoveFromDeck);
        AddCard(cardToAdd, positionInGrid);
    }

    private void AddCard(CollectionCardView cardToAdd, int positionInGrid) {
        cardToAdd.transform.SetParent(CardGroup);
        // The sibling index sets where the card sits among CardGroup's children, and so its place
        // in the grid.
        cardToAdd.transform.SetSiblingIndex(positionInGrid);
        DeckCardView deckCardView = CreateDeckCardViewInGroup(cardToAdd);
        _groupDeckCardViews.Add(cardToAdd.CardCode, deckCardView);
    }

    private void RemoveCard(string cardCodeToRemoveFromDeck) {
        DeckCardView deckCardView = GetCardInGroup(cardCodeToRemoveFromDeck);
        // Only click forwarding stops; the old card's game object is neither moved nor destroyed
        // here.
        deckCardView.DisposeEvent();
        _groupDeckCardViews.Remove(cardCodeToRemoveFromDeck);
    }

    public void StartDeckSwapSelectionEffect() {
        foreach (DeckCardView deckCardView in _groupDeckCardViews.Values) {
            deckCardView.CollectionCardView.StartWobbleAnimation();
        }
    }

    public void StopDeckSwapSelectionEffect() {
        foreach (DeckCardView deckCardView in _groupDeckCardViews.Values) {
            deckCardView.CollectionCardView.StopWobbleAnimation();
        }
    }

    public void ShowTutorialHand(string unitCode, UnityEngine.Transform tutorialHolderTransform, Assets.Scripts.Tutorial.UIHighlightView uiHighlightView) {
        // The tutorial hand is placed 50 units above the card.
        UnityEngine.Vector3 handOffset = new UnityEngine.Vector3(0f, 50f, 0f);
        CollectionCardView cardView = GetCardInGroup(unitCode).CollectionCardView;
        tutorialHolderTransform.position = cardView.transform.position + handOffset;
        // Blocks this group's UI except the chosen card, then highlights the card and the hand.
        uiHighlightView.BlockUIElements(gameObject, new UnityEngine.GameObject[] { cardView.gameObject });
        uiHighlightView.SetUIElements(new UnityEngine.GameObject[] { cardView.gameObject, tutorialHolderTransform.gameObject }).HighlightElements(0.5f);
    }
}
}
