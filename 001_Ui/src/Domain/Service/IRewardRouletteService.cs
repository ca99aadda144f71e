/*
 * Provides the roulette reward lists for a win and for a loss.
 */
using System.Collections.Generic;
using Configuration;
using Reward;

namespace Domain.Service {
    public interface IRewardRouletteService {
        IList<IReward> GetRewardsWhenWin();
        IList<IReward> GetRewardsWhenLose();
    }
}
