/*
 * Persists the social event as separate player-prefs entries, one per key constant, and Clear
 * deletes all six. Each getter returns None when its key is absent. Times go through GetTime and
 * StoreTime as tick strings, and the team is stored as its enum's integer. Team points are kept as
 * one comma-separated string, which GetProgresses splits back into a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Domain.Repository;
using Utils;

namespace SocialEvent.Service
{
    /// <summary>
    /// Keeps the event in player prefs: times as UTC ticks, team points as "Team1:10,Team2:4".
    /// </summary>
    public class InPlayerPrefsSocialEventProgressRepository : ISocialEventProgressRepository
    {
        private const string StartTimeKey = "SocialEventStartTime";
        private const string PlayerTeamKey = "SocialEventPlayerTeam";
        private const string ProgressesKey = "SocialEventProgresses";
        private const string LastCheckTimeKey = "SocialEventLastCheckTime";
        private const string PlayerProgressKey = "SocialEventPlayerProgress";
        private const string TriggeredKey = "SocialEventTriggered";

        private readonly IPlayerPrefs _playerPrefs;

        public InPlayerPrefsSocialEventProgressRepository(IPlayerPrefs playerPrefs)
        {
            _playerPrefs = playerPrefs;
        }

        public Maybe<DateTime> GetStartTime()
        {
            return GetTime(StartTimeKey);
        }

        public void StoreStartTime(DateTime startTime)
        {
            StoreTime(StartTimeKey, startTime);
        }

        public Maybe<SocialEventTeam> GetPlayerTeam()
        {
            // HasKey is checked first because the default 0 would otherwise read as a real stored
            // team.
            return _playerPrefs.HasKey(PlayerTeamKey)
                ? Maybe<SocialEventTeam>.Some((SocialEventTeam) _playerPrefs.GetInt(PlayerTeamKey, 0))
                : Maybe<SocialEventTeam>.None();
        }

        public void StorePlayerTeam(SocialEventTeam team)
        {
            _playerPrefs.SetInt(PlayerTeamKey, (int) team);
        }

        public Maybe<Dictionary<SocialEventTeam, int>> GetProgresses()
        {
            if (!_playerPrefs.HasKey(ProgressesKey)) return Maybe<Dictionary<SocialEventTeam, int>>.None();

            var progresses = new Dictionary<SocialEventTeam, int>();
            // RemoveEmptyEntries makes an empty stored string give an empty dictionary. An entry
            // with no colon, or with an unknown team name, throws.
            foreach (var entry in _playerPrefs.GetString(ProgressesKey, "").Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Split(':');
                // For example, "Team1:10" splits into "Team1" and "10", which gives Team1 mapped
                // to 10.
                progresses[(SocialEventTeam) Enum.Parse(typeof(SocialEventTeam), parts[0])] =
                    int.Parse(parts[1], CultureInfo.InvariantCulture);
            }
            return Maybe<Dictionary<SocialEventTeam, int>>.Some(progresses);
        }

        public void StoreProgresses(Dictionary<SocialEventTeam, int> progresses)
        {
            // Keys are written by enum name and values in invariant culture, matching the parse in
            // GetProgresses. Entry order follows the dictionary's enumeration.
            var entries = progresses.Select(progress => progress.Key + ":" + progress.Value.ToString(CultureInfo.InvariantCulture));
            _playerPrefs.SetString(ProgressesKey, string.Join(",", entries.ToArray()));
        }

        public Maybe<DateTime> GetLastCheckTime()
        {
            return GetTime(LastCheckTimeKey);
        }

        public void StoreLastCheckTime(DateTime lastCheckTime)
        {
            StoreTime(LastCheckTimeKey, lastCheckTime);
        }

        public Maybe<int> GetPlayerProgress()
        {
            return _playerPrefs.HasKey(PlayerProgressKey)
                ? Maybe<int>.Some(_playerPrefs.GetInt(PlayerProgressKey, 0))
                : Maybe<int>.None();
        }

        public void StorePlayerProgress(int progress)
        {
            _playerPrefs.SetInt(PlayerProgressKey, progress);
        }

        public Maybe<bool> GetSocialEventTriggered()
        {
            // Only the key's presence matters, so this returns Some(true) or None and never
            // Some(false).
            return _playerPrefs.HasKey(TriggeredKey) ? Maybe<bool>.Some(true) : Maybe<bool>.None();
        }

        public void StoreSocialEventTriggered()
        {
            _playerPrefs.SetInt(TriggeredKey, 1);
        }

        public void Clear()
        {
            // This also deletes the triggered flag, so a caller that wants the flag kept must
            // store it again afterwards.
            foreach (var key in new[] {StartTimeKey, PlayerTeamKey, ProgressesKey, LastCheckTimeKey, PlayerProgressKey, TriggeredKey})
            {
                _playerPrefs.DeleteKey(key);
            }
        }

        private Maybe<DateTime> GetTime(string key)
        {
            long ticks;
            // A missing key reads as an empty string, which fails to parse and gives None. A
            // stored value always comes back with UTC kind.
            return long.TryParse(_playerPrefs.GetString(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks)
                ? Maybe<DateTime>.Some(new DateTime(ticks, DateTimeKind.Utc))
                : Maybe<DateTime>.None();
        }

        private void StoreTime(string key, DateTime time)
        {
            // Only the ticks are written and the Kind is dropped, so a local time is later read
            // back as if it were UTC.
            _playerPrefs.SetString(key, time.Ticks.ToString(CultureInfo.InvariantCulture));
        }
    }
}
