/*
 * Carries the Elo ratings of a player and an opponent, a rating difference for each, and the match
 * result, exactly as the caller passes them. Only MatchResult has a public setter, so it alone can
 * change after construction.
 */
namespace Assets.Scripts.Domain.Model
{
    public class RatingScore
    {
        public RatingScore(int playerEloRating, int opponentEloRating, int playerEloRatingDifference,
            int opponentEloRatingDifference, MatchResult matchResult)
        {
            PlayerEloRating = playerEloRating;
            OpponentEloRating = opponentEloRating;
            PlayerEloRatingDifference = playerEloRatingDifference;
            OpponentEloRatingDifference = opponentEloRatingDifference;
            MatchResult = matchResult;
        }

        public int PlayerEloRating { get; private set; }
        public int OpponentEloRating { get; private set; }
        public int PlayerEloRatingDifference { get; private set; }
        public int OpponentEloRatingDifference { get; private set; }
        public MatchResult MatchResult { get; set; }
    }
}
