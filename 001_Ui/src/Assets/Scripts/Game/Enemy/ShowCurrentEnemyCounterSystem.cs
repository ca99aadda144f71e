/*
 * Writes "living/total" on every enemy counter view whenever a counter appears, an enemy becomes
 * current, or any entity starts dying. Both numbers are recomputed from the living-enemy group and
 * the loaded level, never from the triggering entities.
 */
using System.Collections.Generic;
using Entitas;

namespace Assets.Scripts.Game.Enemy
{
    /// <summary>
    /// Shows on every enemy counter how many of the level's enemies are still standing.
    /// </summary>
    public class ShowCurrentEnemyCounterSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _counters;
        private readonly IGroup<GameEntity> _livingEnemies;

        public ShowCurrentEnemyCounterSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _counters = contexts.game.GetGroup(GameMatcher.EnemyCounter);
            _livingEnemies = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Enemy).NoneOf(GameMatcher.Dying));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Dying added on any entity triggers a recount, not only on enemies.
            return context.CreateCollector(GameMatcher.EnemyCounter.Added(), GameMatcher.CurrentEnemy.Added(), GameMatcher.Dying.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Without a loaded level there is no total, so triggers are dropped; a counter made
            // before the level loads stays blank until a later trigger.
            return _gameContext.hasLoadedLevel;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Total is the number of boss codes in the level: with 3 codes and 2 enemies still
            // standing, the counter shows 2/3.
            var total = _gameContext.loadedLevel.BossCodes.Length;
            foreach (var counter in _counters.GetEntities())
            {
                counter.enemyCounter.View.SetEnemies(_livingEnemies.count, total);
            }
        }
    }
}
