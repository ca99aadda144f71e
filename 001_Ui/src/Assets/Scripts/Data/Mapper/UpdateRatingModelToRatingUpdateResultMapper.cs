/*
 * Turns a match-result response into a MatchUpdateResult that pairs the updated player with the
 * rating scores. The player part goes through the injected player mapper. The result text is
 * matched against three fixed strings. The four rating numbers and that result are then packed
 * into a RatingScore.
 */
using System;
using System.ComponentModel;
using Assets.Scripts.Domain.Model;
using Data.Model.Responses;
using Domain.Mapper;

namespace Assets.Scripts.Data.Mapper
{
    public class UpdateRatingModelToRatingUpdateResultMapper : IMapper<MatchResultResponse, MatchUpdateResult>
    {
        private readonly IMapper<PlayerResponse, Player> _playerModelMapper;

        public UpdateRatingModelToRatingUpdateResultMapper(IMapper<PlayerResponse, Player> playerModelMapper)
        {
            _playerModelMapper = playerModelMapper;
        }

        public MatchUpdateResult Map(MatchResultResponse newPlayerRating)
        {
            // Only the outer response is checked; a null playerResponse is handed to the player
            // mapper as it is.
            if (newPlayerRating == null)
            {
                throw new ArgumentNullException("newPlayerRating");
            }

            Player newPlayer = _playerModelMapper.Map(newPlayerRating.playerResponse);
            // The result text is resolved before the RatingScore is built, so an unknown value
            // throws before any score object exists.
            MatchResult result = GetMatchResult(newPlayerRating.matchResult);
            RatingScore ratingScore = CreateRatingScore(newPlayerRating, result);
            return new MatchUpdateResult(newPlayer, ratingScore);
        }

        private RatingScore CreateRatingScore(MatchResultResponse matchResultResponse, MatchResult result)
        {
            return new RatingScore(matchResultResponse.playerEloRating,
                matchResultResponse.opponentEloRating,
                matchResultResponse.playerEloRatingDifference,
                matchResultResponse.opponentEloRatingDifference, result);
        }

        private MatchResult GetMatchResult(string matchResult)
        {
            // Matching is exact and case-sensitive: "win" or a null string falls to the default
            // branch and throws InvalidEnumArgumentException.
            switch (matchResult)
            {
                case "WIN":
                    return MatchResult.Win;
                case "LOSE":
                    return MatchResult.Lose;
                case "DRAW":
                    return MatchResult.Draw;
                default:
                    throw new InvalidEnumArgumentException(string.Format("Invalid MatchResult: {0}", matchResult));
            }
        }
    }
}
