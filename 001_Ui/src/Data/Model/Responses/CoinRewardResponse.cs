/*
 * Serializable reward entry that the purchase mapper converts one-to-one into CoinReward.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class CoinRewardResponse
    {
        public string itemCode;
        public int amount;
    }
}
