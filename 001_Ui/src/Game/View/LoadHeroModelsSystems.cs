using System.Collections.Generic;
using Entitas;

namespace Game.View
{
    /// <summary>
    /// Puts the heroes into the arena.
    /// </summary>
    public sealed class LoadHeroModelsSystems : Feature
    {
        public LoadHeroModelsSystems(Contexts contexts) : base("Load Hero Models Systems")
        {
            Add(new SetArenaHeroesSystem(contexts));
        }
    }

    /// <summary>
    /// Once the arena's view is known, it shows the player's hero and, as the opponent's, the
    /// level's first boss.
    /// </summary>
    public class SetArenaHeroesSystem : ReactiveSystem<GameEntity>
    {
        public const string PlayerHero = "Player";

        private readonly GameContext _gameContext;

        public SetArenaHeroesSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.ArenaView.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasArenaView && _gameContext.hasLoadedLevel;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var bossCodes = _gameContext.loadedLevel.BossCodes;
            foreach (var arena in entities)
            {
                arena.arenaView.View.SetPlayerHero(PlayerHero);
                if (bossCodes.Length > 0) arena.arenaView.View.SetOpponentHero(bossCodes[0]);
            }
        }
    }
}
