/*
 * Keeps one integer counter per event kind in player prefs: answered questions per category, used
 * power-ups per type, boss kills and character level ups. Per-category and per-power-up keys join
 * a prefix with the enum value's name, e.g. the question prefix followed by HIS. A counter never
 * incremented reads as 0, and Clear deletes the keys so all counters restart at 0.
 */
using Data.Model.Responses;
using Domain.Model;
using Domain.Repository;

namespace Mission.Domain.Service
{
    /// <summary>
    /// Counts the events missions are made of, in player prefs so they outlive the session.
    /// </summary>
    public class MissionEventsTracker : IMissionEventsTracker
    {
        private const string QuestionsKey = "MissionQuestionsAnswered_";
        private const string PowerUpsKey = "MissionPowerUpsUsed_";
        private const string BossesKey = "MissionBossesKilled";
        private const string LevelUpsKey = "MissionCharacterLevelUps";

        private readonly IPlayerPrefs _playerPrefs;

        public MissionEventsTracker(IPlayerPrefs playerPrefs)
        {
            _playerPrefs = playerPrefs;
        }

        public void Clear()
        {
            // Walks every value of each enum so each per-category and per-power-up key is deleted,
            // including ones never written; since keys are built from enum names, a renamed value
            // gets a new key and Clear no longer reaches the old one.
            foreach (CategoryTypes category in System.Enum.GetValues(typeof(CategoryTypes)))
            {
                _playerPrefs.DeleteKey(QuestionsKey + category);
            }
            foreach (PowerUpType powerUp in System.Enum.GetValues(typeof(PowerUpType)))
            {
                _playerPrefs.DeleteKey(PowerUpsKey + powerUp);
            }
            _playerPrefs.DeleteKey(BossesKey);
            _playerPrefs.DeleteKey(LevelUpsKey);
        }

        public void QuestionAnswered(CategoryTypes categoryType)
        {
            Increment(QuestionsKey + categoryType);
        }

        public int GetQuestionsAnswered(CategoryTypes categoryType)
        {
            return _playerPrefs.GetInt(QuestionsKey + categoryType, 0);
        }

        public void BossKilled()
        {
            Increment(BossesKey);
        }

        public int GetBossesKilled()
        {
            return _playerPrefs.GetInt(BossesKey, 0);
        }

        public void PowerUpUsed(PowerUpType powerUp)
        {
            Increment(PowerUpsKey + powerUp);
        }

        public int GetPowerUpsUsed(PowerUpType powerUp)
        {
            return _playerPrefs.GetInt(PowerUpsKey + powerUp, 0);
        }

        public void CharacterLeveledUp()
        {
            Increment(LevelUpsKey);
        }

        public int GetCharacterLevelUps()
        {
            return _playerPrefs.GetInt(LevelUpsKey, 0);
        }

        private void Increment(string key)
        {
            // Read, add one, write back: a missing key reads as 0 so the first event stores 1, and
            // a counter at 2 becomes 3.
            _playerPrefs.SetInt(key, _playerPrefs.GetInt(key, 0) + 1);
        }
    }
}
