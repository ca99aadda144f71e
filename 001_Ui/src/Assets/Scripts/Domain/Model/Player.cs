/*
 * Holds a player's Elo rating, progress, profile and crowns, filling in zero-valued defaults for
 * any null part, so the constructor never leaves these properties null.
 */
using System;
using System.Linq;
using Domain.Model;

namespace Assets.Scripts.Domain.Model
{
    public class Player : IPlayer
    {
        private int _eloRating;

        public Player(int eloRating, PlayerProgress playerProgress, PlayerProfile playerProfile, PlayerCrown playerCrown)
        {
            EloRating = eloRating;
            PlayerCrown = playerCrown ?? new PlayerCrown(0);
            PlayerProgress = playerProgress ?? new PlayerProgress(0, 0, 0, 0);
            PlayerProfile = playerProfile ?? new PlayerProfile(0, 0, 0, 0);
        }

        public PlayerProgress PlayerProgress { get; set; }

        public PlayerProfile PlayerProfile { get; private set; }

        public PlayerCrown PlayerCrown { get; private set; }

        public int EloRating
        {
            get { return _eloRating; }
            // Negative ratings are clamped, so setting -20 stores 0.
            set { _eloRating = Math.Max(0, value); }
        }

        public int GetCurrentLevel()
        {
            // Level is derived from wins: a profile with 4 match wins gives level 5.
            return PlayerProfile.MatchWin + 1;
        }
    }
}
