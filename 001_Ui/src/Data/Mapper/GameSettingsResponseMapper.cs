/*
 * Builds GameSettings from the server settings response through the GameSettings builder. Second
 * counts are converted into TimeSpan values, while energy values, level thresholds and progress
 * rates pass through unchanged.
 */
using Domain.Mapper;
using Data.Model.Responses;
using Domain.Model;
using System;
using Domain.Model.Shop;

namespace Data.Mapper
{
    public class GameSettingsResponseMapper : IMapper<GameSettingsResponse, GameSettings>
    {
        public GameSettingsResponseMapper()
        {
        }

        public GameSettings Map(GameSettingsResponse gameSettings)
        {
            if (gameSettings == null)
            {
                throw new ArgumentNullException(nameof(gameSettings));
            }

            return GameSettings.Create()
                .WithInitialEnegy(gameSettings.initialEnergy)
                .WithMaxEnergy(gameSettings.maxEnergy)
                .WithEnergyCooldown(gameSettings.energyCooldown)
                .WithMissionTime(TimeSpan.FromSeconds(gameSettings.missionTime))
                .WithMissionFailureExtraTime(TimeSpan.FromSeconds(gameSettings.missionFailureExtraTime))
                .WithMissionsAvailableAtLevel(gameSettings.missionsAvailableAtLevel)
                .WithDailyRewardTime(TimeSpan.FromSeconds(gameSettings.dailyRewardTime))
                .WithSocialEventDuration(TimeSpan.FromSeconds(gameSettings.socialEventDurationTimeInSeconds))
                .WithSocialEventAvailableAtLevel(gameSettings.socialEventAvailableAtLevel)
                .WithSocialEventOtherTeamsProgressPerSecond(gameSettings.socialEventOtherTeamsProgressPerSecond)
                .WithSocialEventPlayerTeamProgressPerSecond(gameSettings.socialEventPlayerTeamProgressPerSecond)
                .WithSocialEventCoinReward(1500)
                .Build();
        }
    }
}
