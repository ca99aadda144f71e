/*
 * Declares the deck screen view. It shows card groups for the deck, reserve, locked and
 * to-be-discovered cards, contextual menus on a card, a stats screen and a replace-card slot. It
 * also swaps cards and moves to battle.
 */
namespace Ui.Screens.Deck
{
    using Assets.Scripts.Ui.Base;
    using System.Collections.Generic;
    using Ui.Screens.Deck.View.Model;
    using Ui.Screens.Deck.View.Model.Factory;
    using Assets.Scripts.Ui.Screens.StatsScreen;

    public interface IDeckView : BaseViewContract
    {
        void ShowToBeDiscoveredCards(List<ToBeDiscoveredCardViewModel> toBeDiscoveredCardViewModels);
        /// <summary>
        /// The reserve and deck groups receive a card view factory and the player's coins, which
        /// the factory's Create method also takes, so each card view is built with the coin count.
        /// </summary>
        void ShowCollectionCards(ReserveGroupViewModel reserveGroupViewModel, ICollectionCardViewFactory collectionCardViewFactory, int playerCoins);
        void ShowDeckCards(DeckGroupViewModel deckGroupViewModel, ICollectionCardViewFactory collectionCardViewFactory, int playerCoins);
        void ShowLockedCards(LockedCardGroupViewModel lockedCardGroupViewModel);
        void ShowContextualMenuOnReserveCard(CardContextualMenuModel cardCode);
        void ShowContextualMenuOnDeckCard(CardContextualMenuModel cardCode);
        void ShowStatsScreen(StatScreenInfo statsScreenInfo);
        void HideContextualMenu();
        void HideReplaceCardSlot();
        void SendLastSelectedCardToBottom();
        void ShowReplaceCardSlot();
        /// <summary>
        /// SwapCards takes the reserve card code first and the deck card code second, whereas
        /// IDeckUseCases.UpdatePlayerDeck takes the code to add and then the code to remove.
        /// </summary>
        void SwapCards(string reserveCardCode, string deckCardCode);
        void ScrollToTop();
        void CancelSwap();
        void TransitionToBattle();
    }
}
