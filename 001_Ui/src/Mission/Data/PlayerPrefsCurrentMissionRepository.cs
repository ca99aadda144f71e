/*
 * Keeps the ordinal of the mission in progress under one player prefs key; the key's absence means
 * no mission is running.
 */
using Domain.Repository;
using Mission.Domain;
using Utils;

namespace Mission.Data
{
    public class PlayerPrefsCurrentMissionRepository : ICurrentMissionRepository
    {
        private const string CurrentMissionKey = "CurrentMissionOrdinal";

        private readonly IPlayerPrefs _playerPrefs;

        public PlayerPrefsCurrentMissionRepository(IPlayerPrefs playerPrefs)
        {
            _playerPrefs = playerPrefs;
        }

        public Maybe<int> Get()
        {
            // HasKey decides presence, so a stored ordinal of 0 still reads as Some(0); the GetInt
            // default only matters if the key vanishes between the two calls.
            return _playerPrefs.HasKey(CurrentMissionKey)
                ? Maybe<int>.Some(_playerPrefs.GetInt(CurrentMissionKey, 0))
                : Maybe<int>.None();
        }

        public void Store(int ordinal)
        {
            _playerPrefs.SetInt(CurrentMissionKey, ordinal);
        }

        public void Clear()
        {
            _playerPrefs.DeleteKey(CurrentMissionKey);
        }
    }
}
