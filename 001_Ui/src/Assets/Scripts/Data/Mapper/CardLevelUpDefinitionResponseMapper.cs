/*
 * Maps a card level-up response to a CardLevelUpDefinition, packing the required coins and copies
 * into a CardUpgradeCost.
 */
using System;
using Assets.Scripts.Domain.Model;
using Data.Model.Responses;
using Domain.Model;
using Domain.Model.Card;

namespace Assets.Scripts.Data.Mapper
{
    public class CardLevelUpDefinitionResponseMapper
    {
        public CardLevelUpDefinitionResponseMapper()
        {
        }

        public CardLevelUpDefinition Map(CardLevelUpDefinitionResponse input)
        {
            var cost = new CardUpgradeCost(input.coinsRequired, input.copiesRequired);
            return new CardLevelUpDefinition(ToRarityType(input.rarity), input.level, cost, input.xpReward);
        }

        /// <summary>
        /// Uses Enum.Parse ignoring case, so "legendary" gives RarityType.Legendary; an unknown
        /// name throws ArgumentException.
        /// </summary>
        private static RarityType ToRarityType(string rarity)
        {
            return (RarityType) Enum.Parse(typeof(RarityType), rarity, true);
        }
    }
}
