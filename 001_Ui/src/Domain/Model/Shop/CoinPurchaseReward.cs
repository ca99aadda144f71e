/*
 * Pairs an item code with a coin amount; a null or empty code or a negative amount throws
 * ArgumentException, while zero is accepted.
 */
using System;

namespace Domain.Model.Shop
{
    public class CoinPurchaseReward
    {
        public CoinPurchaseReward(string itemCode, int amount)
        {
            if (string.IsNullOrEmpty(itemCode))
                throw new ArgumentException("itemCode");

            if (amount < 0)
                throw new ArgumentException("amount");

            ItemCode = itemCode;
            Amount = amount;
        }

        public string ItemCode { get; private set; }

        public int Amount { get; private set; }
    }
}
