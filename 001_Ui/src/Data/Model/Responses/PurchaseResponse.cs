/*
 * Serializable purchase result: product code and a list of coin rewards.
 */
using System;
using System.Collections.Generic;

namespace Data.Model.Responses
{
    [Serializable]
    public class PurchaseResponse
    {
        public string productCode;
        public List<CoinRewardResponse> coinRewards;
    }
}
