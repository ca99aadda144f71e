/*
 * Serializable level-up cost for a level and rarity: coins, copies and xp reward.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class CardLevelUpDefinitionResponse
    {
        public int level;
        public string rarity;  
        public int coinsRequired;  
        public int copiesRequired;
        public int xpReward;
    }
}
