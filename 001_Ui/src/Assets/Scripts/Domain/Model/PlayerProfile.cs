/*
 * Holds a player's coin balance and win, loss and draw counts, each clamped so it never drops
 * below zero. Coins can change after construction through add, subtract and set, while the match
 * counts stay as constructed.
 */
using System;

namespace Assets.Scripts.Domain.Model
{
    public class PlayerProfile
    {
        public PlayerProfile(int coins, int matchWin, int matchLoss, int matchDraw)
        {
            MatchWin = SetFieldValid(matchWin);
            MatchLoss = SetFieldValid(matchLoss);
            MatchDraw = SetFieldValid(matchDraw);
            Coins = SetFieldValid(coins);
        }

        public int Coins { get; private set; }
        public int MatchWin { get; private set; }
        public int MatchLoss { get; private set; }
        public int MatchDraw { get; private set; }
        
        public void AddCoins(int amount)
        {
            Coins = SetFieldValid(Coins + amount);
        }

        public void SubtractCoins(int amount)
        {
            Coins = SetFieldValid(Coins - amount);
        }

        public void SetCoins(int amount)
        {
            Coins = SetFieldValid(amount);
        }

        /// <summary>
        /// Clamps to zero rather than throwing, so SubtractCoins(50) on a balance of 30 leaves 0.
        /// </summary>
        private int SetFieldValid(int value)
        {
            return Math.Max(0, value);
        }
    }
}
