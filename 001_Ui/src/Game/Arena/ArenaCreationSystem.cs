using Domain.UseCase;
using Entitas;
using UnityEngine;

namespace Game.Arena
{
    /// <summary>
    /// Builds the arena of the current world: its background, which holds the bases the units stand
    /// in, scrolls to the current enemy. The arena is taken down with the battle.
    /// </summary>
    public class ArenaCreationSystem : IInitializeSystem, ITearDownSystem
    {
        private readonly GameContext _gameContext;
        private readonly GetCurrentWorldUseCase _getCurrentWorldUseCase;
        private GameObject _arena;

        public ArenaCreationSystem(Contexts contexts, GetCurrentWorldUseCase getCurrentWorldUseCase)
        {
            _gameContext = contexts.game;
            _getCurrentWorldUseCase = getCurrentWorldUseCase;
        }

        public void Initialize()
        {
            var arenaEntity = _gameContext.CreateEntity();
            arenaEntity.isArena = true;
            arenaEntity.isScrollableBackground = true;
            var world = _getCurrentWorldUseCase.Get();
            if (world == null || world.LevelBackground == null) return;
            _arena = Object.Instantiate(world.LevelBackground);
            arenaEntity.AddView(_arena);
        }

        public void TearDown()
        {
            if (_arena != null) Object.Destroy(_arena);
            _arena = null;
        }
    }
}
