/*
 * Builds a snapshot of the running social event and advances stored team progress by the time
 * since the previous check. Execute returns None unless the repository holds all five event values
 * that StartSocialEventUseCase writes. Otherwise the domain service receives the stored
 * progresses, the elapsed time and the player's team. Its result goes into the snapshot and is
 * stored with a new check time. Each call therefore measures elapsed time from the previous call,
 * not from the event start.
 */
using System;
using Assets.Scripts.Data.Log.Amplitude;
using Domain.Model;
using Domain.Repository;
using Garvotor.Time;
using SocialEvent.Service;
using Utils;

namespace SocialEvent.UseCases {
    public class GetCurrentSocialEventUseCase {
        private readonly ISocialEventProgressRepository _socialEventProgressRepository;
        private readonly ITimeProvider _timeProvider;
        private readonly IGameSettingsRepository _gameSettingsRepository;
        private readonly IGetTeamProgressesDomainService _getTeamProgressesDomainService;
        private readonly IEventLogger _eventLogger;

        public GetCurrentSocialEventUseCase(
            ISocialEventProgressRepository socialEventProgressRepository,
            ITimeProvider timeProvider,
            IGameSettingsRepository gameSettingsRepository,
            IGetTeamProgressesDomainService getTeamProgressesDomainService,
            IEventLogger eventLogger
        ) {
            _socialEventProgressRepository = socialEventProgressRepository;
            _timeProvider = timeProvider;
            _gameSettingsRepository = gameSettingsRepository;
            _getTeamProgressesDomainService = getTeamProgressesDomainService;
            _eventLogger = eventLogger;
        }

        public Maybe<CurrentSocialEvent> Execute() {
            if (SocialEventEmpty()) {
                return Maybe<CurrentSocialEvent>.None();
            }

            var playerTeam = _socialEventProgressRepository.GetPlayerTeam();
            var currentTeamProgresses = _socialEventProgressRepository.GetProgresses();
            var playerProgress = _socialEventProgressRepository.GetPlayerProgress();
            var lastCheckTime = _socialEventProgressRepository.GetLastCheckTime();
            // For example, a last check at 10:00 with now at 10:05 passes five minutes to the
            // domain service.
            var timeFromLastCheck = _timeProvider.GetNow() - lastCheckTime.Value;
            var teamProgresses =
                _getTeamProgressesDomainService.GetTeamProgresses(
                    currentTeamProgresses.Value,
                    timeFromLastCheck,
                    playerTeam.Value
                );

            // Remaining time is start plus the configured duration minus now, so it turns negative
            // once the event has run longer than the duration.
            var remainingTime = GetRemainingTime();

            var currentEvent = new CurrentSocialEvent(
                playerTeam.Value,
                remainingTime,
                teamProgresses,
                playerProgress.Value
            );

            // Storing the advanced progresses and the new check time keeps the next call from
            // counting the same interval twice.
            _socialEventProgressRepository.StoreProgresses(teamProgresses);
            _socialEventProgressRepository.StoreLastCheckTime(_timeProvider.GetNow());

            return Maybe<CurrentSocialEvent>.Some(currentEvent);
        }

        private bool SocialEventEmpty() {
            return !_socialEventProgressRepository.GetPlayerTeam().HasValue() ||
                   !_socialEventProgressRepository.GetStartTime().HasValue() ||
                   !_socialEventProgressRepository.GetProgresses().HasValue() ||
                   !_socialEventProgressRepository.GetPlayerProgress().HasValue() ||
                   !_socialEventProgressRepository.GetLastCheckTime().HasValue();
        }

        private TimeSpan GetRemainingTime() {
            var eventStartTime = _socialEventProgressRepository.GetStartTime();
            if (eventStartTime.HasValue()) {
                var eventFinishTime = GetEventFinishTime(eventStartTime.Value);
                return eventFinishTime - _timeProvider.GetNow();
            }

            return TimeSpan.Zero;
        }

        private DateTime GetEventFinishTime(DateTime startTime) {
            return startTime + GetEventDuration();
        }

        private TimeSpan GetEventDuration() {
            var eventSettings = _gameSettingsRepository.Get();
            // With no settings the duration is zero, so remaining time is start minus now; two
            // hours after the start that gives -2 hours.
            return eventSettings != null ? eventSettings.SocialEventDuration : new TimeSpan();
        }
    }
}
