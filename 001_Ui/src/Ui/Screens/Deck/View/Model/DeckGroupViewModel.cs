/*
 * Holds a deck group's player cards and their average cost; the list reference is stored as given.
 */
using System.Collections.Generic;
using Domain.Model.Card;

namespace Ui.Screens.Deck.View.Model
{
    public class DeckGroupViewModel
    {
        public DeckGroupViewModel(List<PlayerCard> deckCardViewModels, float averageCost)
        {
            DeckCardViewModels = deckCardViewModels;
            AverageCost = averageCost;
        }

        public List<PlayerCard> DeckCardViewModels { get; private set; }
        public float AverageCost { get; private set; }
    }
}
