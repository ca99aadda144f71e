/*
 * Serializable request pairing a card code with its slot position.
 */
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class UpdateCardSlotRequest
    {
        public int position;
        public string cardCode;
    }
}
