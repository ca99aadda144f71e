/*
 * Applies a purchase result to the player by adding each coin reward's amount to the profile of
 * the player fetched from the player repository. Only coin rewards are granted.
 */
using Assets.Scripts.Domain.Repository;
using Domain.Model;
using Domain.Model.Shop;

namespace Domain.Service
{
    public class DefaultItemGranterService : IItemGranterService
    {
        private readonly IPlayerRepository _playerRepository;

        public DefaultItemGranterService(IPlayerRepository playerRepository)
        {
            _playerRepository = playerRepository;
        }

        public void GrantRewardWhenBuy(PurchaseResult purchaseResult)
        {
            AssignCoins(purchaseResult);
        }

        private void AssignCoins(PurchaseResult purchaseResult)
        {
            // After construction CoinRewards is never null, so this check only skips an empty
            // list; rewards of 100 and 50 add 150 coins through two AddCoins calls.
            if (purchaseResult.CoinRewards.Count > 0)
            {
                purchaseResult.CoinRewards.ForEach(reward =>
                {
                    AddCoins(reward.Amount);
                });
            }
        }

        private void AddCoins(int amount)
        {
            _playerRepository.Get().PlayerProfile.AddCoins(amount);
        }
    }
}
