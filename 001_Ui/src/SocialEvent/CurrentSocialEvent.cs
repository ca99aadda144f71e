using System;
using System.Collections.Generic;

namespace SocialEvent
{
    /// <summary>
    /// The running event as read now: the player's team, the time left, every team's points and
    /// the player's own points.
    /// </summary>
    public class CurrentSocialEvent
    {
        public SocialEventTeam PlayerTeam { get; private set; }
        public TimeSpan RemainingTime { get; private set; }
        public Dictionary<SocialEventTeam, int> TeamProgresses { get; private set; }
        public int PlayerProgress { get; private set; }

        public CurrentSocialEvent(SocialEventTeam playerTeam, TimeSpan remainingTime,
            Dictionary<SocialEventTeam, int> teamProgresses, int playerProgress)
        {
            PlayerTeam = playerTeam;
            RemainingTime = remainingTime;
            TeamProgresses = teamProgresses;
            PlayerProgress = playerProgress;
        }
    }
}
