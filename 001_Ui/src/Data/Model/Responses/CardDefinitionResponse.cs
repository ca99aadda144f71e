/*
 * Serializable card definition with rarity text, energy cost and unlock arena.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class CardDefinitionResponse
    {
        public string code;
        public string rarity;
        public int energyCost;
        public int unlockAtArena;
    }
}
