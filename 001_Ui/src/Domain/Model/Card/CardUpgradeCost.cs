/*
 * Holds the coins and copies needed for an upgrade. Either may be zero, but a negative value
 * throws ArgumentOutOfRangeException with that parameter's name.
 */
using System;

namespace Domain.Model.Card
{
    public class CardUpgradeCost
    {
        public CardUpgradeCost(int coinsRequired, int copiesRequired)
        {
            if(coinsRequired < 0)
                throw new ArgumentOutOfRangeException("coinsRequired");
            
            if(copiesRequired < 0)
                throw new ArgumentOutOfRangeException("copiesRequired");
            
            CoinsRequired = coinsRequired;
            CopiesRequired = copiesRequired;
        }

        public int CoinsRequired { get; private set; }

        public int CopiesRequired { get; private set; }
    }
}
