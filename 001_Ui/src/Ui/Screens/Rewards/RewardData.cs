/*
 * Data holder passed to reward popups, built either from a coin total and a reward amount or from
 * a boost duration and effect. Each constructor fills only its own pair of fields. The other pair
 * keeps default values, so an instance built with coins reports a zero boost duration, and one
 * built with a boost reports zero coins.
 */
using System;
using Boost;

namespace Ui.Screens.Rewards
{
    public class RewardData
    {
        private readonly int _playerProfileCoins;
        private readonly int _coinRewardAmount;
        private readonly TimeSpan _boostDuration;
        private readonly BoostEffect _boostEffect;

        public RewardData(int playerProfileCoins, int coinRewardAmount)
        {
            _playerProfileCoins = playerProfileCoins;
            _coinRewardAmount = coinRewardAmount;
        }
        
        public RewardData(TimeSpan boostDuration, BoostEffect boostEffect)
        {        
            _boostDuration = boostDuration;
            _boostEffect = boostEffect;
        }

        public int GetPlayerProfileCoins()
        {
            return _playerProfileCoins;
        }

        public int GetCoinRewardAmount()
        {
            return _coinRewardAmount;
        }

        public TimeSpan GetBoostDuration()
        {
            return _boostDuration;
        }

        public BoostEffect GetBoostEffect()
        {
            return _boostEffect;
        }
    }
}
