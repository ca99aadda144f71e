/*
 * Item metadata holding a coin amount that must be at least 1; zero or a negative amount throws
 * ArgumentException.
 */
using System;

namespace Domain.Model.Shop
{
    public class CoinMetaData : IItemMetaData
    {
        public CoinMetaData(int amount)
        {
            if (amount <= 0)
                throw new ArgumentException("amount");

            Amount = amount;
        }

        public int Amount { get; private set; }
    }
}
