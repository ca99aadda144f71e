/*
 * A reward reports its type and accepts a visitor, returning an observable of IReward.
 */
namespace Reward
{
    using Ui.Widgets.Roulette;
    using UniRx;

    public interface IReward
    {
        RewardType GetRewardType();
        IObservable<IReward> Accept(IRewardVisitor rewardVisitor);
    }
}
