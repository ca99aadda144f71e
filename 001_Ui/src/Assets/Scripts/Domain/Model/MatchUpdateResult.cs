/*
 * Carries the player and rating score after a match; both are required, and a null for either
 * throws ArgumentNullException naming that parameter.
 */
using System;
using Domain.Model;

namespace Assets.Scripts.Domain.Model
{
    public class MatchUpdateResult
    {
        public MatchUpdateResult(IPlayer player, RatingScore ratingScore)
        {
            if (player == null)
            {
                throw new ArgumentNullException("player");
            }

            if (ratingScore == null)
            {
                throw new ArgumentNullException("ratingScore");
            }

            Player = player;
            RatingScore = ratingScore;
        }

        public IPlayer Player { get; private set; }

        public RatingScore RatingScore { get; private set; }
    }
}
