/*
 * Serializable card reward pairing a card code with a quantity.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class CardRewardResponse
    {
        public string code;
        public int quantity;
    }
}
