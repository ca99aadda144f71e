using Domain.Model;
using Domain.Repository;

namespace Data
{
    /// <summary>
    /// Keeps the game settings of the last login in memory.
    /// </summary>
    public class GameSettingsRepository : IGameSettingsRepository
    {
        private GameSettings _gameSettings;

        public void Store(GameSettings gameSettings)
        {
            _gameSettings = gameSettings;
        }

        public GameSettings Get()
        {
            return _gameSettings;
        }
    }
}
