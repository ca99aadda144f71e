/*
 * Splits a roster array into a deck of in-use cards and a collection that holds every roster card.
 */
using System.Collections.Generic;
using System.Linq;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model;
using Domain.Model.Card;
using Domain.Model.Deck;

namespace Data.Mapper
{
    public class PlayerRosterMapper : IMapper<PlayerRosterItemResponse[], PlayerRoster>
    {
        public PlayerRoster Map(PlayerRosterItemResponse[] roster)
        {
            // Entries whose inUse is null or false are left out of the deck but still appear in
            // the collection built below.
            IEnumerable<CardSlot> cardSlots = roster
                .Where(item => item.inUse != null && item.inUse.inUse)
                .Select(item => new CardSlot(item.inUse.position, item.code));
            global::Domain.Model.Deck.Deck playerDeck = new global::Domain.Model.Deck.Deck(cardSlots);

            List<CollectionCard> collection =
                roster.Select(item => new CollectionCard(item.code, item.level)).ToList();

            return new PlayerRoster(playerDeck, collection);
        }
    }
}
