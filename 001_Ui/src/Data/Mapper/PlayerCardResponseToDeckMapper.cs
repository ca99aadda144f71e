/*
 * Builds a deck from the card slot entries of a collection response, turning each entry's position
 * and code into a CardSlot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model.Deck;

namespace Data.Mapper
{
    public class PlayerCardResponseToDeckMapper : IMapper<PlayerCardCollectionResponse, IDeck>
    {
        public IDeck Map(PlayerCardCollectionResponse collectionResponse)
        {
            if (collectionResponse == null)
            {
                throw new ArgumentNullException("collectionResponse");
            }

            IEnumerable<CardSlot> cardSlotModels = GetCardsSlots(collectionResponse.cardSlotResponses);
            // global:: resolves Deck from the root namespace rather than from names visible inside
            // Data.Mapper.
            return new global::Domain.Model.Deck.Deck(cardSlotModels);
        }

        private IEnumerable<CardSlot> GetCardsSlots(IEnumerable<CardCardResponse> cardSlotModels)
        {
            if (cardSlotModels == null)
            {
                throw new ArgumentNullException("cardSlotModels");
            }

            // ToList materialises the slots once, so the deck receives a fixed list rather than a
            // query that runs again.
            return cardSlotModels.Select(response => new CardSlot(response.position, response.code)).ToList();
        }
    }
}
