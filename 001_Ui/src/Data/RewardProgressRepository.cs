/*
 * Tracks a daily-reward countdown stored as a Unix start time in player prefs: Store restarts it
 * at now and Get returns the seconds left from the configured DailyRewardTime. A separate flag
 * records, as 1 or 0, whether reward availability was already shown.
 */
using Domain.Repository;
using System;
using Ui.Screens.Rewards;

namespace Data
{
    public class RewardProgressRepository : IRewardProgressRepository
    {
        private const string RewardInitialTimeKey = "RewardInitialTime";
        private const string RewardAvailableEventLoggedKey = "RewardAvailableEventLogged";
        private readonly IPlayerPrefs _playerPrefs;
        private readonly IGameSettingsRepository _gameSettingsRepository;

        public RewardProgressRepository(IPlayerPrefs playerPrefs, IGameSettingsRepository gameSettingsRepository)
        {
            _playerPrefs = playerPrefs;
            _gameSettingsRepository = gameSettingsRepository;
        }

        public bool IsRewardAvailableAlreadyShowed
        {
            get { return _playerPrefs.GetInt(RewardAvailableEventLoggedKey, 0) != 0; }
            set { _playerPrefs.SetInt(RewardAvailableEventLoggedKey, value ? 1 : 0); }
        }

        public void Store()
        {
            SetRewardInitialTime();
        }

        public RewardProgress Get()
        {
            var rewardTime = (int)_gameSettingsRepository.Get().DailyRewardTime.TotalSeconds;
            // Floored at 0: a 86400-second reward started 3600 seconds ago gives 82800, and once
            // the full time has passed it gives 0.
            var time = Math.Max(0, rewardTime - (GetCurrentTime() - GetRewardInitialTime()));
            return new RewardProgress { Time = time };
        }

        private int GetCurrentTime()
        {
            var origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (int)(DateTime.UtcNow - origin).TotalSeconds;
        }

        private void SetRewardInitialTime()
        {
            _playerPrefs.SetInt(RewardInitialTimeKey, GetCurrentTime());
        }

        private int GetRewardInitialTime()
        {
            // On the first read there is no key, so now is returned and saved, starting the
            // countdown at the full reward time.
            var rewardInitialTime = _playerPrefs.GetInt(RewardInitialTimeKey, GetCurrentTime());
            if (!_playerPrefs.HasKey(RewardInitialTimeKey))
                SetRewardInitialTime();
            return rewardInitialTime;
        }
    }
}
