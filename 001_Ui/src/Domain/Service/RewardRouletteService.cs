/*
 * Picks the rewards a player is offered after a match, based on whether the match was won or lost
 * and on the selected level. The constructor builds two tables that map the level ranges 1 to 29,
 * 30 to 89 and 90 to 200 to fixed lists of reward codes. Each public call reads the current level
 * and finds the range that holds it. It then turns each code in that range's list into an IReward
 * through the reward repository and passes the result through Shuffle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Utils;
using Game.Setup;
using Reward;

namespace Domain.Service
{
    public class RewardRouletteService : IRewardRouletteService
    {
        private readonly IRewardRepository _rewardRepository;
        private readonly ISelectedLevelRepository _selectedLevelRepository;

        /// <summary>
        /// Keys are Range objects that compare by reference, so an entry is found only by scanning
        /// with IsInRange and never by key lookup. The ranges do not overlap, so the scan order
        /// does not change which list is found.
        /// </summary>
        private readonly Dictionary<Range, IList<string>> _winRewards;
        private readonly Dictionary<Range, IList<string>> _loseRewards;

        public RewardRouletteService(
            IRewardRepository rewardRepository,
            ISelectedLevelRepository selectedLevelRepository)

        {
            _rewardRepository = rewardRepository;
            _selectedLevelRepository = selectedLevelRepository;

            _winRewards = new Dictionary<Range, IList<string>>()
            {
                { new Range(1, 29), GroupOneRangeForWin()},
                { new Range(30, 89), GroupTwoRangeForWin()},
                { new Range(90, 200), GroupThreeRangeForWin()}
            };

            _loseRewards = new Dictionary<Range, IList<string>>()
            {
                { new Range(1, 29), GroupOneRangeForLose()},
                { new Range(30, 89), GroupTwoRangeForLose()},
                { new Range(90, 200), GroupThreeRangeForLose()}
            };
        }

        public IList<IReward> GetRewardsWhenWin()
        {
            // A code that appears more than once gets one repository lookup per appearance, so a
            // code listed three times appears three times among the rewards. For example, level 45
            // falls in 30 to 89, which gives the seven win codes of group two.
            return GetRewardsAtLevel(_winRewards, _selectedLevelRepository.GetLevel())
                .Select(_rewardRepository.Get).Shuffle();
        }

        public IList<IReward> GetRewardsWhenLose()
        {
            return GetRewardsAtLevel(_loseRewards, _selectedLevelRepository.GetLevel())
                .Select(_rewardRepository.Get).Shuffle();
        }

        public class Range
        {
            readonly int _inclusiveLower;
            readonly int _inclusiveUpper;

            public Range(int inclusiveLower, int inclusiveUpper)
            {
                // Equal bounds are rejected as well, so a range must span at least two values. All
                // six ranges built in the constructor meet this.
                if (inclusiveLower >= inclusiveUpper)
                {
                    throw new Exception("Lower is greater than Upper");
                }

                _inclusiveLower = inclusiveLower;
                _inclusiveUpper = inclusiveUpper;
            }

            public bool IsInRange(int point)
            {
                if (point < 0)
                {
                    throw new Exception("Point is negative");
                }
                // Both bounds are inclusive. For Range(1, 29), the points 1 and 29 match, while 0
                // and 30 do not.
                return point >= _inclusiveLower && !(point > _inclusiveUpper);
            }
        }

        private IList<string> GetRewardsAtLevel(Dictionary<Range, IList<string>> dictionary, int level)
        {
            // First throws InvalidOperationException when no range holds the level, for example at
            // 0 or 201. A negative level makes IsInRange throw before any match is found.
            return dictionary.First(range => range.Key.IsInRange(level)).Value;
        }

        private IList<string> GroupOneRangeForLose()
        {
            return new List<string>() { "COINS20", "COINS15", "COINS15", "COINS15", "COINS10", "COINS10", "COINS5"  };
        }

        private IList<string> GroupTwoRangeForLose()
        {
            return new List<string>() { "COINS60", "COINS40", "COINS40", "COINS40", "COINS30", "COINS30", "COINS15"  };
        }

        private IList<string> GroupThreeRangeForLose()
        {
            return new List<string>() { "COINS150", "COINS150", "COINS100", "COINS100", "COINS100", "COINS75", "COINS75" };
        }

        private List<string> GroupOneRangeForWin()
        {
            return new List<string>() { "COINS100", "COINS75", "COINS75", "COINS50", "COINS50", "COINS50", "COINS40" };
        }

        private List<string> GroupTwoRangeForWin()
        {
            return new List<string>() { "COINS300", "COINS250", "COINS150", "COINS150", "COINS150", "COINS100", "COINS100" };
        }

        private List<string> GroupThreeRangeForWin()
        {
            return new List<string>() { "COINS500", "COINS400", "COINS300", "COINS300", "COINS300", "COINS200", "COINS200" };
        }
    }
}
