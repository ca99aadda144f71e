/*
 * Coin reward tied to an item code; a null or empty code or a negative amount throws
 * ArgumentException, and an amount of zero is allowed.
 */
using System;

namespace Domain.Model.Shop
{
    public class CoinReward
    {
        public CoinReward(string itemCode, int amount)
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
