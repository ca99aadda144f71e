/*
 * Serializable game settings as integers: energy start, limit and cooldown; mission unlock level,
 * time and failure extra time; daily reward time; and the social event's duration, unlock level
 * and per-second team progress.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class GameSettingsResponse
    {
        public int initialEnergy;
        public int maxEnergy;
        public int energyCooldown;
        public int missionsAvailableAtLevel;
        public int missionTime;
        public int missionFailureExtraTime;
        public int dailyRewardTime;
        public int socialEventDurationTimeInSeconds;
        public int socialEventAvailableAtLevel;
        public int socialEventOtherTeamsProgressPerSecond;
        public int socialEventPlayerTeamProgressPerSecond;
    }
}
