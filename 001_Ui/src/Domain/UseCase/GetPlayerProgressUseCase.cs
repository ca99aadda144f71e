/*
 * Reads the progress part of the stored player, fetching the player from the repository on each
 * call because the class keeps no copy.
 */
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;

namespace Domain.UseCase
{
    public class GetPlayerProgressUseCase : IGetPlayerProgressUseCase
    {
        readonly IPlayerRepository _playerRepository;

        public GetPlayerProgressUseCase(IPlayerRepository playerRepository)
        {
            _playerRepository = playerRepository;
        }

        public PlayerProgress GetPlayerProgress()
        {
            return _playerRepository.Get().PlayerProgress;
        }
    }
}
