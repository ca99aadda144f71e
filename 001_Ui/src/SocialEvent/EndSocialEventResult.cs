using System.Collections.Generic;
using System.Linq;

namespace SocialEvent
{
    /// <summary>
    /// How an event ended: the teams' final points, the player's team and points, and the coins
    /// won, which are the win reward if the player's team won. The team with the most points wins;
    /// on a tie the first of them in team order.
    /// </summary>
    public class EndSocialEventResult
    {
        private readonly Dictionary<SocialEventTeam, int> _progresses;

        public SocialEventTeam PlayerTeam { get; private set; }
        public int PlayerScore { get; private set; }
        public int Reward { get; private set; }

        public EndSocialEventResult(SocialEventTeam playerTeam, Dictionary<SocialEventTeam, int> progresses,
            int playerScore, int winReward)
        {
            PlayerTeam = playerTeam;
            _progresses = progresses;
            PlayerScore = playerScore;
            Reward = PlayerWon() ? winReward : 0;
        }

        public IEnumerable<KeyValuePair<SocialEventTeam, int>> GetProgresses()
        {
            return _progresses.OrderBy(progress => progress.Key);
        }

        public bool PlayerWon()
        {
            return GetWinner() == PlayerTeam;
        }

        private SocialEventTeam GetWinner()
        {
            return GetProgresses().OrderByDescending(progress => progress.Value)
                .Select(progress => progress.Key).FirstOrDefault();
        }
    }
}
