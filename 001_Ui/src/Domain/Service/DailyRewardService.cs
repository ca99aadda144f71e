/*
 * Grants a daily reward chosen from the BoostReward entries in the reward repository. It also
 * exposes progress kept in the progress repository: the reward time, a reset, and the
 * IsRewardAvailableAlreadyShowed flag, which is read and written straight through.
 */
using System;
using System.Linq;
using Assets.Scripts.Utils;
using Reward;
using Ui.Screens.Rewards;

namespace Domain.Service
{
    public class DailyRewardService : IDailyRewardService
    {
        private readonly IRewardRepository _rewardRepository;
        private readonly IRewardProgressRepository _rewardProgressRepository;
        private readonly RewardGranter _rewardGranter;

        public bool IsRewardAvailableAlreadyShowed
        {
            get { return _rewardProgressRepository.IsRewardAvailableAlreadyShowed; }
            set { _rewardProgressRepository.IsRewardAvailableAlreadyShowed = value; }
        }

        public DailyRewardService(IRewardRepository rewardRepository,
            IRewardProgressRepository rewardProgressRepository, RewardGranter rewardGranter)
        {
            _rewardRepository = rewardRepository;
            _rewardProgressRepository = rewardProgressRepository;
            _rewardGranter = rewardGranter;
        }

        public UniRx.IObservable<IReward> GrantReward()
        {
            // Non-boost rewards are filtered out, the rest pass through Shuffle, and the first is
            // taken; First throws InvalidOperationException if the repository holds no
            // BoostReward.
            var reward = _rewardRepository.GetAll()
                .Where(r => r is BoostReward).Shuffle().First();

            return _rewardGranter.Grant(reward);
        }

        public void ResetRewardProgress()
        {
            _rewardProgressRepository.Store();
        }

        public int GetDailyRewardTime()
        {
            return _rewardProgressRepository.Get().Time;
        }
    }
}
