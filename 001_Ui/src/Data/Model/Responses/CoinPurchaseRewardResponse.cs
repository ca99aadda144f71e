/*
 * Serializable reward pairing an item code with an integer amount.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class CoinPurchaseRewardResponse
    {
        public string itemCode;
        public int amount;
    }
}
