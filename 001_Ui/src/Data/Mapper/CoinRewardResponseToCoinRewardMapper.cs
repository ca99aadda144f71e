/*
 * Copies the item code and amount from a coin reward response into a CoinReward; a null response
 * throws ArgumentNullException.
 */
using Domain.Mapper;
using Data.Model.Responses;
using Domain.Model.Shop;
using System;

namespace Data.Mapper
{
    public class CoinRewardResponseToCoinRewardMapper : IMapper<CoinRewardResponse, CoinReward>
    {
        public CoinRewardResponseToCoinRewardMapper()
        {
        }

        public CoinReward Map(CoinRewardResponse coinRewardResponse)
        {
            if (coinRewardResponse == null)
            {
                throw new ArgumentNullException(nameof(coinRewardResponse));
            }
            return new CoinReward(coinRewardResponse.itemCode, coinRewardResponse.amount);
        }
    }
}
