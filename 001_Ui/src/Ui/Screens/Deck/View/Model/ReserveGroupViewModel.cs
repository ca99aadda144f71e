/*
 * Holds the reserve cards ReserveGroupView spawns, plus the caller's counts of cards in the
 * player's collection and cards in the game.
 */
using System.Collections.Generic;
using Domain.Model.Card;

namespace Ui.Screens.Deck.View.Model
{
    public class ReserveGroupViewModel
    {
        public ReserveGroupViewModel(List<PlayerCard> reserveCardViewModels, int totalCardsInPlayerCollection, int totalCardsInGame)
        {
            ReserveCardViewModels = reserveCardViewModels;
            TotalCardsInPlayerCollection = totalCardsInPlayerCollection;
            TotalCardsInGame = totalCardsInGame;
        }

        public List<PlayerCard> ReserveCardViewModels { get; private set; }

        public int TotalCardsInPlayerCollection { get; private set; }
        public int TotalCardsInGame { get; private set; }
    }
}
