/*
 * Serializable collection payload: deck slot entries and owned card entries, which separate
 * mappers read.
 */
using System;
using System.Collections.Generic;

namespace Data.Model.Responses
{
    [Serializable]
    public class PlayerCardCollectionResponse
    {
        public List<CardCardResponse> cardSlotResponses;
        public List<PlayerCardResponse> playerCardResponses;
    }
}
