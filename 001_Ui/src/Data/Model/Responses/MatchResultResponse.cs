/*
 * Serializable match outcome: the updated player, result text the mapper accepts as WIN, LOSE or
 * DRAW, and both Elo ratings with their changes.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class MatchResultResponse
    {
        public PlayerResponse playerResponse;
        public string matchResult;
        public int playerEloRatingDifference;
        public int opponentEloRatingDifference;
        public int playerEloRating;
        public int opponentEloRating;
    }
}
