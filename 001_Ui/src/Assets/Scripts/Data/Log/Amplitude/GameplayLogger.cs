/*
 * Sends a power-up-used analytics event through the injected event logger, with the current level
 * and the power-up type gathered into a data dictionary.
 */
using System.Collections.Generic;
using Data.Model.Responses;
using Game.Setup;

namespace Assets.Scripts.Data.Log.Amplitude
{
    public class GameplayLogger : IGameplayLogger
    {
        private readonly IEventLogger _eventLogger;

        public GameplayLogger(IEventLogger eventLogger)
        {
            _eventLogger = eventLogger;
        }

        public void LogPowerUpUsed(ISelectedLevelRepository selectedLevelRepository, PowerUpType powerUpType)
        {
            var eventData = new Dictionary<string, object>();

            eventData.Add(UserPropertyName.Level.ToString(), selectedLevelRepository.GetLevel());
            // Upper-cases the enum name, so Extra_Time is logged as EXTRA_TIME.
            eventData.Add(UserPropertyName.PowerUpType.ToString(), powerUpType.ToString().ToUpper());

            _eventLogger.LogEventWithData(EventName.PowerUpUsed, eventData);
        }
    }
}
