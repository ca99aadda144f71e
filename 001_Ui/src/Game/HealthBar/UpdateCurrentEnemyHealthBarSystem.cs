/*
 * Pushes the health of the entity that has both CurrentEnemy and Health onto every EnemyHealthBar
 * view. It runs when such an entity enters that group or has its Health replaced, and when a bar
 * is added, so a bar created late still gets the current value.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.HealthBar
{
    /// <summary>
    /// Shows the current enemy's health on every enemy health bar, whenever the current enemy, its
    /// health or a bar changes.
    /// </summary>
    public class UpdateCurrentEnemyHealthBarSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _currentEnemies;
        private readonly IGroup<GameEntity> _healthBars;

        public UpdateCurrentEnemyHealthBarSystem(Contexts contexts) : base(contexts.game)
        {
            _currentEnemies = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.CurrentEnemy, GameMatcher.Health));
            _healthBars = contexts.game.GetGroup(GameMatcher.EnemyHealthBar);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.CurrentEnemy, GameMatcher.Health).Added(),
                GameMatcher.EnemyHealthBar.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return true;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // With no current enemy that has health, the bars keep whatever they already show.
            if (_currentEnemies.count == 0) return;
            // If several entities are current enemies, the first one in the group wins.
            var health = _currentEnemies.GetEntities()[0].health;
            foreach (var healthBar in _healthBars.GetEntities())
            {
                healthBar.enemyHealthBar.View.SetHealth(health.Value, health.MaxHealth);
            }
        }
    }
}
