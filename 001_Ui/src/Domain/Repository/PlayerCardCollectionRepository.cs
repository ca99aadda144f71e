/*
 * Keeps the player's collection cards in memory, keyed by card code. Store replaces the whole set
 * and Replace swaps a single card. Store must run before any other member is used.
 */
using System.Collections.Generic;
using Domain.Model.Card;
using System.Linq;

namespace Domain.Repository
{
    public class PlayerCardCollectionRepository : IPlayerCardCollectionRepository
    {
        private Dictionary<string, CollectionCard> _cards;

        public PlayerCardCollectionRepository()
        {
        }

        public void Store(IList<CollectionCard> cards)
        {
            // ToDictionary throws ArgumentException if two cards share a code.
            _cards = cards.ToDictionary(card => card.Code, card => card);
        }

        public void Replace(CollectionCard newCard)
        {
            _cards[newCard.Code] = newCard;
        }

        public IEnumerable<CollectionCard> GetAll()
        {
            return _cards.Values;
        }

        public bool ContainsCard(string code)
        {
            return Get(code) != null;
        }

        public CollectionCard Get(string code)
        {
            CollectionCard card;
            // On a missing code TryGetValue leaves card at its default, so Get returns null
            // instead of throwing, which ContainsCard relies on.
            _cards.TryGetValue(code, out card);
            return card;
        }
    }
}
