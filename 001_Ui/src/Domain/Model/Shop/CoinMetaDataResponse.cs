/*
 * Serializable coin metadata carrying a single integer amount.
 */
using System;

namespace Domain.Model.Shop
{
    [Serializable]
    public class CoinMetaDataResponse
    {
        public int amount;
    }
}
