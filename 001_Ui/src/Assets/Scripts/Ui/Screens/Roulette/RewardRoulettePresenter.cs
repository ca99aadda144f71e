/*
 * Picks the roulette reward set and the prize for one showing of the screen, styles the view for a
 * win or a loss, and hands the prize to the reward granter. The screen calls AttachView, then
 * SetMatchResult, then ViewStart. The match result has to be set first because both the reward
 * list and the styling branch on it. ViewStart draws the prize before the wheel is set up and
 * passes it to the view as a single-value observable, so the wheel only animates toward a result
 * already decided here. The view later calls IncreaseCoins to grant that prize, and grant failures
 * are only logged.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Base;
using Domain.Service;
using Garvotor.Logger;
using UniRx;
using Reward;

namespace Assets.Scripts.Ui.Screens.Roulette
{
    public class RewardRoulettePresenter : BasePresenter<IRouletteScreen>
    {
        private readonly IRewardRouletteService _rewardRouletteService;
        private readonly Random _random = new Random();
        /// <summary>
        /// Holds the enum default until SetMatchResult runs; any value other than Win takes the
        /// lose branch in both GetRewards and SetInitialComponents.
        /// </summary>
        private MatchResult _matchResult;
        private readonly IPlayerRepository _playerRepository;
        private readonly RewardGranter _rewardGranter;

        public RewardRoulettePresenter(
            IRewardRouletteService rewardRouletteService, 
            IPlayerRepository playerRepository,
            RewardGranter rewardGranter)
        {
            _rewardRouletteService = rewardRouletteService;
            _playerRepository = playerRepository;
            _rewardGranter = rewardGranter;
        }

        public void ViewStart()
        {
            var rewards = GetRewards();
            var player = _playerRepository.Get();
            // The prize is chosen before the view is initialized or the spin button is pressed;
            // the spin only lands on it.
            var reward = GetRandomReward(rewards);
            // Observable.Return emits this single reward and completes, so each subscriber in the
            // view receives it as soon as it subscribes.
            var rewardObservable = Observable.Return(reward);
            GetView().Initialize(rewards);
            GetView().OnSpinButtonClicked(rewardObservable, player);
            GetView().ShowUp();
            SetInitialComponents();
        }

        private void SetInitialComponents()
        {
            // Uses the same match result that GetRewards used, so the styling always agrees with
            // the reward set shown.
            if (PlayerWin())
            {
                GetView().SetWinText();
                GetView().AnimateConfetti();
                GetView().SetRouletteEdgeWhenWin();
                GetView().SetBackgroundWhenWin();
                GetView().SetEffectWhenWin();
            }
            else
            {
                GetView().SetLoseText();
                GetView().SetRouletteEdgeWhenLose();
                GetView().SetBackgroundWhenLose();
                GetView().SetEffectWhenLose();
            }
        }

        private IList<IReward> GetRewards()
        {
            return PlayerWin() ? GetRewardsWhenWin() : GetRewardsWhenLose();
        }

        private bool PlayerWin()
        {
            return _matchResult == MatchResult.Win;
        }

        private IList<IReward> GetRewardsWhenLose()
        {
            return _rewardRouletteService.GetRewardsWhenLose();
        }
        
        private IReward GetRandomReward(IList<IReward> rewards)
        {
            // The upper bound of Random.Next is exclusive, so with 6 rewards the index is 0 to 5.
            // An empty list makes Next(0, 0) return 0, and the indexer then throws.
            var index = _random.Next(0, rewards.Count);
            return rewards[index];
        }
        
        private IList<IReward> GetRewardsWhenWin()
        {
            return _rewardRouletteService.GetRewardsWhenWin();
        }

        public void IncreaseCoins(IReward reward)
        {
            var signal = _rewardGranter.Grant(reward);
            // The success handler does nothing, and errors go to OnGrantRewardError, so a failed
            // grant leaves the screen flow unchanged.
            signal.Subscribe(_ => { }, OnGrantRewardError);
        }

        private void OnGrantRewardError(Exception exception)
        {
            DLog.Exception(exception);
        }

        public void SetMatchResult(MatchResult matchResult)
        {
            _matchResult = matchResult;
        }
    }
}
