/*
 * Supplies data for the deck screen: player cards, card definitions by code, deck, reserve and
 * to-be-discovered entries, grouped view models, the average energy cost, and the number of
 * upgradeable cards.
 */
namespace Ui.Screens.Deck.Presenter
{
    using Ui.Screens.Deck.View.Model;
    using UniRx;
    using System.Collections.Generic;
    using Domain.Model.Card;

    public interface IDeckUseCases
    {
        List<PlayerCard> GetPlayerCards();
        CardDefinition GetCardDefinitionByCode(string code);
        List<PlayerCard> GetDeckCardViewModels();
        List<PlayerCard> GetReserveCardViewModels();
        List<ToBeDiscoveredCardViewModel> GetToBeDiscoveredCardViewModels();
        float GetDeckAverageEnergyCost();
        int GetUpgradeableCardsCount();
        /// <summary>
        /// Updating the deck is asynchronous and emits a bool through UniRx.
        /// </summary>
        IObservable<bool> UpdatePlayerDeck(string cardCodeToAdd, string cardCodeToRemove);
        DeckGroupViewModel GetDeckGroupViewModel();
        ReserveGroupViewModel GetReserveGroupViewModel();
        List<LockedCardGroupViewModel> GetLockedCardGroupViewModels();
    }
}
