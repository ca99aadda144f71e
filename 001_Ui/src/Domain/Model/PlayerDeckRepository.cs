/*
 * Keeps the player's deck in memory once Store is called; until then GetDeck throws
 * InvalidOperationException with ErrorDeckNotPresent.
 */
using Domain.Model.Deck;

namespace Domain.Model
{
    public class PlayerDeckRepository : IPlayerDeckRepository
    {
        private IDeck _deck;
        public const string ErrorDeckNotPresent = "Attempted to use player deck without fetching";

        public PlayerDeckRepository()
        {
        }

        public IDeck GetDeck()
        {
            if (_deck == null)
                throw new System.InvalidOperationException(ErrorDeckNotPresent);

            return _deck;
        }

        public void Store(IDeck deck)
        {
            _deck = deck;
        }

        /// <summary>
        /// Wraps the position and card code in a CardSlot and passes it to the stored deck's
        /// ChangeCard, so Store must have run first.
        /// </summary>
        public void ChangeDeckCard(int position, string cardCode)
        {
            var cardSlot = new CardSlot(position, cardCode);
            _deck.ChangeCard(cardSlot);
        }
    }
}
