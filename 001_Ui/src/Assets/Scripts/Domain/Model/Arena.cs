/*
 * Describes an arena by ordinal, code, required Elo and the cards it unlocks. Ordinal and Elo are
 * checked through private setters, so constructing with a bad value throws.
 */
using System;
using System.Collections.Generic;
using Domain.Model.Card;

namespace Assets.Scripts.Domain.Model
{
    public class Arena
    {
        private int _ordinal;
        private int _eloRequired;

        public Arena(int ordinal, string code, int eloRequired, List<CardDefinition> cardDefinitions)
        {
            // Ordinal is assigned first, so Arena(0, "x", -5, cards) fails on the ordinal check
            // before the Elo check runs.
            Ordinal = ordinal;
            Code = code;
            EloRequired = eloRequired;
            CardsUnlocked = cardDefinitions;
        }

        public string Code { get; private set; }

        public int Ordinal
        {
            get { return _ordinal; }
            private set
            {
                if (value < 1)
                    throw new ArgumentException("Ordinal is invalid");

                _ordinal = value;
            }
        }

        public int EloRequired
        {
            get { return _eloRequired; }
            private set
            {
                // Zero is accepted, so an arena may require no Elo at all; only ordinals must
                // start at 1.
                if (value < 0)
                    throw new ArgumentException("Elo required is negative");

                _eloRequired = value;
            }
        }

        public List<CardDefinition> CardsUnlocked { get; private set; }
    }
}
