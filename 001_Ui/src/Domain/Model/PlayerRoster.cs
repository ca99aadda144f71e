/*
 * Bundles a player's deck with their list of collection cards, both assigned once in the
 * constructor without validation.
 */
using System.Collections.Generic;
using Domain.Model.Card;
using Domain.Model.Deck;

namespace Domain.Model
{
    public class PlayerRoster
    {
        public PlayerRoster(IDeck deck, List<CollectionCard> collection)
        {
            Deck = deck;
            Collection = collection;
        }

        public IDeck Deck { get; private set; }

        public List<CollectionCard> Collection { get; private set; }
    }
}
