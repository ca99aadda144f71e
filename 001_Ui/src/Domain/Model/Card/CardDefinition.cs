/*
 * Immutable definition of a card: its code, rarity, energy cost, and the arena and level that
 * unlock it.
 */
using System;
using Assets.Scripts.Domain.Model;

namespace Domain.Model.Card
{
    public class CardDefinition
    {
        public CardDefinition(string code, RarityType rarity, int energyCost, int unlockAtArena, int unlockAtLevel = 0)
        {
            // An empty code also raises ArgumentNullException. Cost and unlock values of zero are
            // allowed, and unlockAtLevel defaults to 0 when omitted.
            if (string.IsNullOrEmpty(code)) throw new ArgumentNullException("code");
            if (energyCost < 0) throw new ArgumentException("energyCost");
            if (unlockAtArena < 0) throw new ArgumentException("unlockAtArena");
            if (unlockAtLevel < 0) throw new ArgumentException("unlockAtLevel");
            
            Code = code;
            Rarity = rarity;
            EnergyCost = energyCost;
            UnlockAtArena = unlockAtArena;
            UnlockAtLevel = unlockAtLevel;
        }

        public string Code { get; private set; }

        public RarityType Rarity { get; private set; }

        public int EnergyCost { get; private set; }

        public int UnlockAtArena { get; private set; }

        public int UnlockAtLevel { get; private set; }
    }
}
