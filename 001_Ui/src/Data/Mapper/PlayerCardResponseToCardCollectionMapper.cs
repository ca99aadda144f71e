/*
 * Converts a card collection response into a list of collection cards, one per entry in
 * playerCardResponses, in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model.Card;

namespace Data.Mapper
{
    public class PlayerCardResponseToCardCollectionMapper : IMapper<PlayerCardCollectionResponse, List<CollectionCard>>
    {
        public List<CollectionCard> Map(PlayerCardCollectionResponse collectionResponse)
        {
            if (collectionResponse == null)
            {
                throw new ArgumentNullException("collectionResponse");
            }

            // Only code and level are copied from each entry; a null playerCardResponses list
            // makes Select throw.
            return collectionResponse.playerCardResponses.Select(unit => new CollectionCard(unit.code, unit.level))
                .ToList();
        }
    }
}
