/*
 * Maps a rarity to its text key, and falls back to the Normal key for a rarity with no entry.
 */
using System;
using Assets.Scripts.Domain.Model;
using System.Collections.Generic;
using System.Linq;

namespace Ui.Screens.StatsScreen
{
    public class RarityToKey
    {
        private static readonly Dictionary<RarityType, string> RaritiesToKeys = new Dictionary<RarityType, string>
        {
            {RarityType.Rare, "RARE"},
            {RarityType.Legendary, "LEGENDARY"},
            {RarityType.Epic, "EPIC"},
            {RarityType.Normal, "COMMON"}
        };

        public static string GetKey(RarityType rarity)
        {
            // Keys are unique, so Where yields one match or none; DefaultIfEmpty supplies the
            // Normal value for an unmapped rarity, so Single always sees exactly one item.
            return RaritiesToKeys
                .Where(pair => pair.Key.Equals(rarity))
                .Select(pair => pair.Value)
                .DefaultIfEmpty(RaritiesToKeys[RarityType.Normal])
                .Single();
        }
    }
}
