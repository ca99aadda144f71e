/*
 * Describes one upgrade level for a card rarity: the level, its coin and copy cost, and the XP it
 * grants.
 */
using System;
using Assets.Scripts.Domain.Model;

namespace Domain.Model.Card
{
    public class CardLevelUpDefinition
    {
        private readonly CardUpgradeCost _cardUpgradeCost;
        public readonly RarityType Rarity;
        public readonly int Level;
        public readonly int XpReward;

        public CardLevelUpDefinition(RarityType rarity, int level, CardUpgradeCost cardUpgradeCost, int xpReward)
        {
            // Levels start at 1, the cost object is required, and XP may be zero, so
            // CoinsRequiredToUpgrade can read the cost without a null check.
            if(level <= 0)
                throw new ArgumentException("level");
            
            if(cardUpgradeCost == null)
                throw new ArgumentNullException("cardUpgradeCost");
            
            if(xpReward < 0)
                throw new ArgumentException("xpReward");
            
            Rarity = rarity;
            Level = level;
            XpReward = xpReward;
            _cardUpgradeCost = cardUpgradeCost;
        }

        public int CoinsRequiredToUpgrade()
        {
            return _cardUpgradeCost.CoinsRequired;
        }
    }
}
