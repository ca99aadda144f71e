/*
 * Stores when the last mission started and which ordinal it had, in two player prefs keys, so the
 * mission window and the next ordinal carry over between sessions.
 */
using System;
using System.Globalization;
using Domain.Repository;
using Mission.Domain;

namespace Mission.Data
{
    /// <summary>
    /// Before any mission started, the start time is DateTime.MinValue and the ordinal 0.
    /// </summary>
    public class PlayerPrefsLastMissionRepository : ILastMissionRepository
    {
        private const string StartTimeKey = "LastMissionStartTime";
        private const string OrdinalKey = "LastMissionOrdinal";

        private readonly IPlayerPrefs _playerPrefs;

        public PlayerPrefsLastMissionRepository(IPlayerPrefs playerPrefs)
        {
            _playerPrefs = playerPrefs;
        }

        public void StoreStartTime(DateTime dateTime)
        {
            // The time is saved as its tick count in invariant culture so the read parses it the
            // same way on any locale; the DateTime kind is not saved.
            _playerPrefs.SetString(StartTimeKey, dateTime.Ticks.ToString(CultureInfo.InvariantCulture));
        }

        public DateTime GetStartTime()
        {
            long ticks;
            // Ticks are read back as UTC whatever kind was stored; a missing or unparseable value
            // gives MinValue, which makes the mission window long over.
            return long.TryParse(_playerPrefs.GetString(StartTimeKey, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks)
                ? new DateTime(ticks, DateTimeKind.Utc)
                : DateTime.MinValue;
        }

        public void StoreOrdinal(int ordinal)
        {
            _playerPrefs.SetInt(OrdinalKey, ordinal);
        }

        public int GetOrdinal()
        {
            return _playerPrefs.GetInt(OrdinalKey, 0);
        }
    }
}
