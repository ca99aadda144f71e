using System;
using System.Collections.Generic;
using Domain.Repository;
using RandomUtils;

namespace SocialEvent.Service
{
    /// <summary>
    /// Simulates the other players: each team gains points per elapsed second at its rate from the
    /// settings (the player's team has its own rate), varied at random around that rate. Fractions
    /// are rounded up or down at random, so short steps add up to the same points on average.
    /// </summary>
    public class GetTeamProgressesDomainService : IGetTeamProgressesDomainService
    {
        private readonly IGameSettingsRepository _gameSettingsRepository;
        private readonly IRandom _random;

        public GetTeamProgressesDomainService(IGameSettingsRepository gameSettingsRepository, IRandom random)
        {
            _gameSettingsRepository = gameSettingsRepository;
            _random = random;
        }

        public Dictionary<SocialEventTeam, int> GetTeamProgresses(Dictionary<SocialEventTeam, int> currentProgresses,
            TimeSpan timeElapsed, SocialEventTeam playerTeam)
        {
            var settings = _gameSettingsRepository.Get();
            var seconds = Math.Max(0, timeElapsed.TotalSeconds);
            var progresses = new Dictionary<SocialEventTeam, int>();
            foreach (var team in currentProgresses)
            {
                var rate = team.Key == playerTeam
                    ? settings.SocialEventPlayerTeamProgressPerSecond
                    : settings.SocialEventOtherTeamsProgressPerSecond;
                var gain = seconds * rate * (0.5 + _random.Value());
                progresses[team.Key] = team.Value + (int) Math.Floor(gain + _random.Value());
            }
            return progresses;
        }
    }
}
