/*
 * Serializable upgrade step for a level and a RarityType: costs in coins and copies, xp reward, an
 * upgradeable flag, and damage and health multipliers given both directly and in a nested
 * UnitStatMultiplierResponse.
 */
using System;
using Assets.Scripts.Domain.Model;

namespace Data.Model.Responses
{
    [Serializable]
    public class UpgradeDefinitionResponse
    {
        public int level;
        public RarityType rarity;
        public int coinsRequired;
        public int copiesRequired;
        public int xpReward;

        public float damageMultiplier;

        public float healthMultiplier;

        public bool upgradeable;

        public UnitStatMultiplierResponse unitStatMultiplierResponse;
    }
}
