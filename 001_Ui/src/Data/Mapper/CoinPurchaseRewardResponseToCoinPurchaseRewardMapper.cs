/*
 * Copies the item code and amount of a coin purchase reward response into a CoinPurchaseReward; a
 * null response throws ArgumentNullException, and no other field is read.
 */
using Domain.Mapper;
using Data.Model.Responses;
using Domain.Model.Shop;
using System;

namespace Data.Mapper
{
    public class CoinPurchaseRewardResponseToCoinPurchaseRewardMapper : IMapper<CoinPurchaseRewardResponse, CoinPurchaseReward>
    {
        public CoinPurchaseRewardResponseToCoinPurchaseRewardMapper()
        {
        }

        public CoinPurchaseReward Map(CoinPurchaseRewardResponse coinPurchaseRewardResponse)
        {
            if (coinPurchaseRewardResponse == null)
            {
                throw new ArgumentNullException(nameof(coinPurchaseRewardResponse));
            }
            return new CoinPurchaseReward(coinPurchaseRewardResponse.itemCode, coinPurchaseRewardResponse.amount);
        }
    }
}
