/*
 * Stores and returns the GameSettings object.
 */
using Domain.Model;

namespace Domain.Repository
{
    public interface IGameSettingsRepository {
        void Store(GameSettings gameSettings);
        GameSettings Get();
    }
}
