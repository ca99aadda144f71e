/*
 * Picks the arena a player should play in. Until the tutorial is finished this is the arena with
 * the lowest EloRequired; after that it is the highest-requirement arena the player's Elo rating
 * reaches. Arenas are read from the repository and sorted on every call, and GetArenaByCode looks
 * one up by code.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Garvotor.Tutorial;

namespace Domain.Service
{
    public class ArenaService : IArenaService
    {
        private readonly IArenaRepository _arenaRepository;
        private readonly IPlayerRepository _playerRepository;
        private readonly ITutorialManager _tutorialManager;

        public ArenaService(IArenaRepository arenaRepository, IPlayerRepository playerRepository, ITutorialManager tutorialManager)
        {
            _arenaRepository = arenaRepository;
            _playerRepository = playerRepository;
            _tutorialManager = tutorialManager;
        }

        public Arena GetArenaToPlay()
        {
            return GetCurrentArenaForPlayer();
        }

        public Arena GetCurrentArenaForPlayer()
        {
            return _tutorialManager.HasFinishedTutorial() ? GetArenaForPlayerElo() : GetTrainingArena();
        }

        public Arena GetArenaByCode(string code)
        {
            // FirstOrDefault yields the type's default when no arena has the code.
            return _arenaRepository.GetAll().FirstOrDefault(arena => arena.Code == code);
        }

        private Arena GetArenaForPlayerElo()
        {
            var playerElo = _playerRepository.Get().EloRating;
            // With arenas requiring 0, 400 and 800 and a player at 650, the last match in sorted
            // order is the 400 arena. Last throws InvalidOperationException if every arena
            // requires more than the player's rating.
            return GetArenasSortedByRequiredElo().Last(arena => arena.EloRequired <= playerElo);
        }

        private Arena GetTrainingArena()
        {
            return GetArenasSortedByRequiredElo().First();
        }

        private IEnumerable<Arena> GetArenasSortedByRequiredElo()
        {
            var arenas = _arenaRepository.GetAll();
            var orderedArenas = arenas.OrderBy(arena => arena.EloRequired);
            return orderedArenas;
        }
    }
}
