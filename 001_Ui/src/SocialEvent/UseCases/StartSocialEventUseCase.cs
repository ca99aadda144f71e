/*
 * Starts the player's social event once: when the selected level reaches the configured threshold
 * and no earlier event was triggered. It picks a random team and writes the start time, team,
 * zeroed progresses for four teams, last check time, zero player progress and the triggered flag.
 * It then logs the join with the team. These writes supply what GetCurrentSocialEventUseCase
 * needs, and the stored flag is what SocialEventTriggered checks on later calls.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Domain.Repository;
using Garvotor.Time;
using Game.Setup;
using RandomUtils;
using SocialEvent.Service;
using Utils;

namespace SocialEvent.UseCases {
    public class StartSocialEventUseCase {
        private readonly ISocialEventProgressRepository _socialEventProgressRepository;
        private readonly ITimeProvider _timeProvider;
        private readonly IRandom _randomTeamGenerator;
        private readonly IEventLogger _eventLogger;
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private readonly IGameSettingsRepository _gameSettingsRepository;

        public StartSocialEventUseCase(
            ISocialEventProgressRepository socialEventProgressRepository,
            ITimeProvider timeProvider,
            IRandom randomTeamGenerator,
            IEventLogger eventLogger,
            ISelectedLevelRepository selectedLevelRepository,
            IGameSettingsRepository gameSettingsRepository
        ) {
            _socialEventProgressRepository = socialEventProgressRepository;
            _timeProvider = timeProvider;
            _randomTeamGenerator = randomTeamGenerator;
            _eventLogger = eventLogger;
            _selectedLevelRepository = selectedLevelRepository;
            _gameSettingsRepository = gameSettingsRepository;
        }

        public void Execute() {
            if (!CanStartSocialEvent()) {
                return;
            }

            var team = GetRandomTeam();

            // Start time and last check time both come from now, so the first read measures
            // elapsed time from the start.
            _socialEventProgressRepository.StoreStartTime(_timeProvider.GetNow());
            _socialEventProgressRepository.StorePlayerTeam(team);
            _socialEventProgressRepository.StoreProgresses(GenerateDefaultProgresses());
            _socialEventProgressRepository.StoreLastCheckTime(_timeProvider.GetNow());
            _socialEventProgressRepository.StorePlayerProgress(0);
            // After this, SocialEventTriggered reads the stored flag instead of defaulting to
            // false.
            _socialEventProgressRepository.StoreSocialEventTriggered();

            var eventParameters = new Dictionary<string, object> {
                {PropertyName.Team.ToString(), team}
            };
            _eventLogger.LogEventWithData(EventName.JoinSocialEvent, eventParameters);
        }

        private Dictionary<SocialEventTeam, int> GenerateDefaultProgresses() {
            return new Dictionary<SocialEventTeam, int> {
                {SocialEventTeam.Team1, 0},
                {SocialEventTeam.Team2, 0},
                {SocialEventTeam.Team3, 0},
                {SocialEventTeam.Team4, 0}
            };
        }

        private SocialEventTeam GetRandomTeam() {
            // The number from Range(1, 5) is cast straight to SocialEventTeam, so teams are picked
            // by their numeric values.
            return (SocialEventTeam) _randomTeamGenerator.Range(1, 5);
        }

        private bool CanStartSocialEvent() {
            return HasReachMinimumLevelToStartASocialEvent() &&
                   !SocialEventTriggered();
        }

        private bool SocialEventTriggered() {
            var wasSocialEventTriggeredOption = _socialEventProgressRepository.GetSocialEventTriggered();
            // A missing flag counts as not triggered, so a player who never started can start.
            if (wasSocialEventTriggeredOption.HasValue()) {
                return wasSocialEventTriggeredOption.Value;
            }

            return false;
        }

        private bool HasReachMinimumLevelToStartASocialEvent() {
            int currentLevel = _selectedLevelRepository.GetLevel();
            int levelToStartSocialEvent = _gameSettingsRepository.Get().SocialEventAvailableAtLevel;

            // With a threshold of 3, level 3 or above may start and level 2 may not.
            return currentLevel >= levelToStartSocialEvent;
        }
    }
}
