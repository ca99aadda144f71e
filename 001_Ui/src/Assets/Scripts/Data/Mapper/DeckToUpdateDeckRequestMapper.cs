/*
 * Converts a deck into the update-deck request. It creates one slot request per card slot,
 * carrying its position and card code, in the order the deck returns its slots.
 */
using Data.Model.Requests;
using Domain.Mapper;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Model.Deck;

namespace Assets.Scripts.Data.Mapper
{
    public class DeckToUpdateDeckRequestMapper : IMapper<IDeck, UpdateDeckRequest>
    {
        public DeckToUpdateDeckRequestMapper()
        {
        }

        public UpdateDeckRequest Map(IDeck deck)
        {
            // A null deck throws ArgumentNullException here instead of failing later inside the
            // slot mapping.
            if (deck == null)
            {
                throw new ArgumentNullException(nameof(deck));
            }
            return new UpdateDeckRequest
            {
                updateCardSlotRequests = GetCardSlotRequests(deck)
            };
        }

        private List<UpdateCardSlotRequest> GetCardSlotRequests(IDeck deck)
        {
            return deck.GetCardsSlots()
                .Select(unitSlot =>
                    new UpdateCardSlotRequest {position = unitSlot.Position, cardCode = unitSlot.Code})
                .ToList();
        }
    }
}
