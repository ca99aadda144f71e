/*
 * Visitor with one grant method per reward type, boost and coins; a new reward type needs a new
 * method here.
 */
namespace Reward
{
    using UniRx;

    public interface IRewardVisitor
    {
        IObservable<IReward> GrantBoost(BoostReward boostReward);
        IObservable<IReward> GrantCoins(CoinReward coinReward);
    }
}
