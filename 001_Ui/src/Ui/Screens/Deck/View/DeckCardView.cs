/*
 * Links a card view to its deck group and forwards each click on the card, as the card's code, to
 * the group. The click subscription lasts until DisposeEvent, which the group calls when the card
 * leaves the deck.
 */
using UniRx;

namespace Ui.Screens.Deck.View {
public class DeckCardView {
    public DeckGroupView ParentGroupView { get; private set; }
    public CollectionCardView CollectionCardView { get; private set; }
    private readonly System.IDisposable _disposable;

    public DeckCardView(CollectionCardView collectionCardView, DeckGroupView deckGroupView) {
        ParentGroupView = deckGroupView;
        CollectionCardView = collectionCardView;
        _disposable = collectionCardView.ClickedCardEventObservable.Subscribe(_ => OnClickedCard());
    }

    private void OnClickedCard() {
        ParentGroupView.OnClickedCard(CollectionCardView.CardCode);
    }

    public void DisposeEvent() {
        _disposable.Dispose();
    }
}
}
