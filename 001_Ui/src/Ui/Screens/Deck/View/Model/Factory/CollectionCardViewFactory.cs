/*
 * Instantiates a collection-card asset under a parent and fills its CollectionCardView. It sets
 * the card image, a level bar of the player's coins against the card's next-level coin cost, and
 * the level text with the card's rarity.
 */
using Domain.Model.Card;
using UnityEngine;
using Utils;

namespace Ui.Screens.Deck.View.Model.Factory
{
    public class CollectionCardViewFactory : ICollectionCardViewFactory
    {
        public CollectionCardView Create(string assetNameToInstantiate, Transform parent, PlayerCard cardViewModel, int playerCoins)
        {
            GameObject card = global::Utils.Assets.Instantiate<GameObject>(assetNameToInstantiate, parent);
            // The asset must carry a CollectionCardView component on its root.
            CollectionCardView collectionCardView = card.GetComponent<CollectionCardView>();
            collectionCardView.SetCardImage(cardViewModel.Code);
            collectionCardView.SetLevelBar(playerCoins, cardViewModel.CoinsRequiredForNextLevel);
            collectionCardView.SetLevelText(cardViewModel.Level.ToString(), cardViewModel.Rarity);
            return collectionCardView;
        }

    }
}
