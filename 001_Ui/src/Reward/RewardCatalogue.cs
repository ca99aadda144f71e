using System;
using UnityEngine;
using Ui.Widgets.Roulette;

namespace Reward
{
    /// <summary>
    /// The rewards that can be given, by code: coins (Amount) or a boost (BoostCode).
    /// </summary>
    public class RewardCatalogue : ScriptableObject
    {
        public RewardDefinition[] Rewards;
    }

    [Serializable]
    public class RewardDefinition
    {
        public string Code;
        public RewardType Type;
        public int Amount;
        public string BoostCode;

        public IReward ToReward()
        {
            return Type == RewardType.Boost ? (IReward) new BoostReward(BoostCode) : new CoinReward(Amount);
        }
    }
}
