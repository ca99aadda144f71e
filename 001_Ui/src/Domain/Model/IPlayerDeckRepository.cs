/*
 * Gets and stores the player deck, and changes the card at one position.
 */
using Domain.Model.Deck;

namespace Domain.Model
{
    public interface IPlayerDeckRepository
    {
        IDeck GetDeck();
        void ChangeDeckCard(int position, string cardCode);
        void Store(IDeck deck);
    }
}
