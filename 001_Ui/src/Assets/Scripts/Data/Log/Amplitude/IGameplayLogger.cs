/*
 * Logs power-up use; the caller passes the selected level repository.
 */
using Data.Model.Responses;
using Game.Setup;

namespace Assets.Scripts.Data.Log.Amplitude
{
    public interface IGameplayLogger
    {
        void LogPowerUpUsed(ISelectedLevelRepository selectedLevelRepository, PowerUpType powerUpType);
    }
}
