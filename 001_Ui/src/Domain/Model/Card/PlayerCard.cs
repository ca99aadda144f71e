/*
 * Immutable snapshot of one card as a player owns it, combining definition data such as rarity and
 * energy cost with the owned level, copies, next-level requirements and upgrade flags.
 */
using Assets.Scripts.Domain.Model;

namespace Domain.Model.Card
{
    public class PlayerCard
    {
        /// <summary>
        /// Nothing is validated or derived here; every value, including both booleans, is stored
        /// exactly as passed. Any consistency between Copies and CopiesRequiredForNextLevel
        /// therefore depends on the caller.
        /// </summary>
        public PlayerCard(string code, RarityType rarity, int level, int copies, int energyCost, int copiesRequiredForNextLevel,
            int coinsRequiredForNextLevel, int xpReward, bool upgradeable, bool canUpgrade)
        {
            Code = code;
            Rarity = rarity;
            Level = level;
            Copies = copies;
            EnergyCost = energyCost;
            CopiesRequiredForNextLevel = copiesRequiredForNextLevel;
            CoinsRequiredForNextLevel = coinsRequiredForNextLevel;
            XpReward = xpReward;
            Upgradeable = upgradeable;
            CanUpgrade = canUpgrade;
        }

        public string Code { get; private set; }

        public RarityType Rarity { get; private set; }

        public int Level { get; private set; }

        public int Copies { get; private set; }

        public int EnergyCost { get; private set; }

        public int CopiesRequiredForNextLevel { get; private set; }

        public int CoinsRequiredForNextLevel { get; private set; }

        public int XpReward { get; private set; }

        public bool Upgradeable { get; private set; }

        public bool CanUpgrade { get; private set; }
    }
}
