/*
 * Stores a crown count that cannot go below zero; both the constructor and the public setter
 * clamp, so -3 becomes 0.
 */
using System;

namespace Assets.Scripts.Domain.Model
{
    public class PlayerCrown
    {
        private int _quantityCrowns;

        public PlayerCrown(int quantityCrowns)
        {
            QuantityCrowns = quantityCrowns;
        }

        public int QuantityCrowns
        {
            get { return _quantityCrowns; }
            set { _quantityCrowns = Math.Max(0, value); }
        }
    }
}
