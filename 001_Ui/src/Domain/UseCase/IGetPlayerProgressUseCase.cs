/*
 * Returns the player's PlayerProgress.
 */
using Assets.Scripts.Domain.Model;

namespace Domain.UseCase
{
    public interface IGetPlayerProgressUseCase
    {
        PlayerProgress GetPlayerProgress();
    }
}
