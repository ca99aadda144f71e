/*
 * Holds a fixed coin amount and, when accepted, passes itself to the visitor's coin-granting call.
 */
using UniRx;
using Ui.Widgets.Roulette;

namespace Reward
{
    public class CoinReward : IReward
    {
        public CoinReward(int amount)
        {
            Amount = amount;
        }

        public int Amount { get; private set; }

        public RewardType GetRewardType()
        {
            return RewardType.Coins;
        }

        public IObservable<IReward> Accept(IRewardVisitor rewardVisitor)
        {
            // The visitor decides how the coins are granted, and its observable is returned
            // directly to the caller.
            return rewardVisitor.GrantCoins(this);
        }
    }
}
