/*
 * Grant dispatches on the reward's type through its Accept method, which calls back into
 * GrantBoost or GrantCoins.
 */
using Boost;
using Domain.UseCase;
using UniRx;

namespace Reward
{
    /// <summary>
    /// Grants rewards: coins are earned on the server, boosts are activated here. Emits the reward
    /// once granted.
    /// </summary>
    public class RewardGranter : IRewardVisitor
    {
        private readonly IActivateBoostAction _activateBoostAction;
        private readonly IModifyCoinsUseCase _modifyCoinsUseCase;

        public RewardGranter(IActivateBoostAction activateBoostAction, IModifyCoinsUseCase modifyCoinsUseCase)
        {
            _activateBoostAction = activateBoostAction;
            _modifyCoinsUseCase = modifyCoinsUseCase;
        }

        public IObservable<IReward> Grant(IReward reward)
        {
            return reward.Accept(this);
        }

        public IObservable<IReward> GrantBoost(BoostReward boostReward)
        {
            // The boost is activated at once, before anyone subscribes. The returned observable
            // only emits the same reward a single time.
            _activateBoostAction.Execute(boostReward.GetBoostCode());
            return Observable.Return<IReward>(boostReward);
        }

        public IObservable<IReward> GrantCoins(CoinReward coinReward)
        {
            // Unlike a boost, a coin reward is emitted only when EarnCoins emits, and each
            // emission is mapped back to the same reward object.
            return _modifyCoinsUseCase.EarnCoins(coinReward.Amount).Select(_ => (IReward) coinReward);
        }
    }
}
