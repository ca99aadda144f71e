/*
 * Builds the reward lookup once, in the constructor, from the catalogue asset. A missing asset or
 * a null reward array leaves the lookup empty, so every Get returns null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Reward
{
    /// <summary>
    /// Rewards by code, loaded from the resource Rewards/RewardCatalogue. Get returns null for an
    /// unknown code.
    /// </summary>
    public class ScriptableObjectRewardRepository : IRewardRepository
    {
        private const string CataloguePath = "Rewards/RewardCatalogue";

        private readonly Dictionary<string, IReward> _rewards = new Dictionary<string, IReward>();

        public ScriptableObjectRewardRepository()
        {
            var catalogue = Resources.Load<RewardCatalogue>(CataloguePath);
            if (catalogue == null || catalogue.Rewards == null) return;
            foreach (var definition in catalogue.Rewards)
            {
                // Because this assigns through the indexer, a later definition with the same code
                // overwrites an earlier one instead of throwing.
                _rewards[definition.Code] = definition.ToReward();
            }
        }

        public IReward Get(string code)
        {
            IReward reward;
            // A null code makes TryGetValue throw ArgumentNullException rather than return null.
            return _rewards.TryGetValue(code, out reward) ? reward : null;
        }

        public IEnumerable<IReward> GetAll()
        {
            // Returns the dictionary's live value collection, not a copy.
            return _rewards.Values;
        }
    }
}
