/*
 * Persists social event state: start time, player team, per-team progresses, last check time,
 * player progress and a triggered flag. Every getter returns a Maybe, so each of these values may
 * be absent.
 */
namespace SocialEvent.Service
{
    using System;
    using System.Collections.Generic;
    using Utils;

    public interface ISocialEventProgressRepository
    {
        Maybe<DateTime> GetStartTime();
        void StoreStartTime(DateTime startTime);
        Maybe<SocialEventTeam> GetPlayerTeam();
        void StorePlayerTeam(SocialEventTeam team);
        Maybe<Dictionary<SocialEventTeam, int>> GetProgresses();
        void StoreProgresses(Dictionary<SocialEventTeam, int> progresses);
        Maybe<DateTime> GetLastCheckTime();
        void StoreLastCheckTime(DateTime lastCheckTime);
        Maybe<int> GetPlayerProgress();
        void StorePlayerProgress(int progress);
        Maybe<bool> GetSocialEventTriggered();
        /// <summary>
        /// Unlike the other store methods, this one takes no value.
        /// </summary>
        void StoreSocialEventTriggered();
        void Clear();
    }
}
