/*
 * Computes new per-team progress counts from the current counts, the elapsed time and the player's
 * team, returning a dictionary keyed by team.
 */
namespace SocialEvent.Service
{
    using System;
    using System.Collections.Generic;

    public interface IGetTeamProgressesDomainService
    {
        Dictionary<SocialEventTeam, int> GetTeamProgresses(Dictionary<SocialEventTeam, int> currentProgresses, TimeSpan timeElapsed, SocialEventTeam playerTeam);
    }
}
