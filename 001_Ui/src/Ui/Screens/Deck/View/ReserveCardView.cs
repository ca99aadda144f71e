/*
 * Links one CollectionCardView to its ReserveGroupView by subscribing to the card's clicks at
 * construction and forwarding the card code to the group. DisposeEvent ends that subscription, so
 * a card that leaves the reserve no longer reports clicks to this group.
 */
using System;
using UniRx;

namespace Ui.Screens.Deck.View {
    public class ReserveCardView
    {
        public ReserveGroupView ParentGroupView { get; private set; }
        public CollectionCardView CollectionCardView { get; private set; }
        /// <summary>
        /// Click subscription created in the constructor; DisposeEvent releases it.
        /// </summary>
        private readonly IDisposable _disposable;

        public ReserveCardView(
            CollectionCardView collectionCardView,
            ReserveGroupView reserveGroupView
        )
        {
            ParentGroupView = reserveGroupView;
            CollectionCardView = collectionCardView;
            
            _disposable = CollectionCardView.ClickedCardEventObservable.Subscribe(_ => OnClickedCard());
        }

        private void OnClickedCard()
        {
            ParentGroupView.OnClickedCard(CollectionCardView.CardCode);
        }

        public void DisposeEvent()
        {
            _disposable.Dispose();
        }
    }
}
