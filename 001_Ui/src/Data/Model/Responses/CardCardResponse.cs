/*
 * Serializable slot entry whose position and code PlayerCardResponseToDeckMapper turns into a
 * CardSlot.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class CardCardResponse
    {
        public int position;
        public string code;
    }
}
