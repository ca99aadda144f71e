/*
 * Serializable deck update body holding a list of card slot requests.
 */
using System;
using System.Collections.Generic;

namespace Data.Model.Requests
{
    [Serializable]
    public class UpdateDeckRequest
    {
        public List<UpdateCardSlotRequest> updateCardSlotRequests;
    }
}
