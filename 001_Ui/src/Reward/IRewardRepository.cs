/*
 * Finds a single reward by its string code, or lists all rewards.
 */
namespace Reward
{
    using System.Collections.Generic;

    public interface IRewardRepository
    {
        IReward Get(string code);
        IEnumerable<IReward> GetAll();
    }
}
