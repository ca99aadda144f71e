/*
 * Builds a CollectionCardView from a named asset under a parent Transform, for one player card and
 * the player's current coins.
 */
namespace Ui.Screens.Deck.View.Model.Factory
{
    using UnityEngine;
    using Domain.Model.Card;

    public interface ICollectionCardViewFactory
    {
        CollectionCardView Create(string assetNameToInstantiate, Transform parent, PlayerCard cardViewModel, int playerCoins);
    }
}
