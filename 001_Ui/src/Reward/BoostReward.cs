/*
 * A reward that carries only a boost code. Accept hands it to the visitor's GrantBoost, and the
 * visitor returns the observable of the granted reward.
 */
using UniRx;
using Ui.Widgets.Roulette;

namespace Reward
{
    public class BoostReward : IReward
    {
        private readonly string _boostCode;

        public BoostReward(string boostCode)
        {
            _boostCode = boostCode;
        }

        /// <summary>
        /// The code of the boost definition this reward activates.
        /// </summary>
        public string GetBoostCode()
        {
            return _boostCode;
        }

        public RewardType GetRewardType()
        {
            return RewardType.Boost;
        }

        public IObservable<IReward> Accept(IRewardVisitor rewardVisitor)
        {
            return rewardVisitor.GrantBoost(this);
        }
    }
}
