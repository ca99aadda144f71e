/*
 * Converts a purchase response into a PurchaseResult holding the product code and the coin
 * rewards. Each coin reward is converted by the injected mapper, and the original order is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model.Shop;

namespace Data.Mapper
{
    public class PurchaseResponseToPurchaseResultMapper : IMapper<PurchaseResponse, PurchaseResult>
    {
        private readonly IMapper<CoinRewardResponse, CoinReward> _coinRewardResponseToCoinRewardMapper;

        public PurchaseResponseToPurchaseResultMapper(
            IMapper<CoinRewardResponse, CoinReward> coinRewardResponseToCoinRewardMapper)
        {
            // The coin-reward mapper is stored as given and is used for every reward entry.
            _coinRewardResponseToCoinRewardMapper = coinRewardResponseToCoinRewardMapper;
        }

        public PurchaseResult Map(PurchaseResponse purchaseResponse)
        {
            // Only the outer response is checked; a null coinRewards list makes Select throw
            // ArgumentNullException.
            if (purchaseResponse == null)
            {
                throw new ArgumentNullException("purchaseResponse");
            }

            string productCode = purchaseResponse.productCode;

            List<CoinReward> coinRewards = purchaseResponse.coinRewards
                .Select(coinRewardResponse => _coinRewardResponseToCoinRewardMapper.Map(coinRewardResponse)).ToList();

            return new PurchaseResult(productCode, coinRewards);
        }
    }
}
