/*
 * Result of a purchase, naming the product code and its coin rewards. The code must be non-empty,
 * and a null reward list becomes an empty one, so CoinRewards is never null after construction.
 */
using System;
using System.Collections.Generic;

namespace Domain.Model.Shop
{
    public class PurchaseResult
    {
        public PurchaseResult(string productCode, List<CoinReward> coinRewards)
        {
            if (string.IsNullOrEmpty(productCode))
                throw new ArgumentException("productId");

            ProductCode = productCode;
            CoinRewards = coinRewards ?? new List<CoinReward>();
        }

        public string ProductCode { get; private set; }

        public List<CoinReward> CoinRewards { get; private set; }
    }
}
