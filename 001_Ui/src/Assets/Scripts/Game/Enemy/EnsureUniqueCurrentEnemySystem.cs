using System.Linq;
using Entitas;

namespace Assets.Scripts.Game.Enemy
{
    /// <summary>
    /// Keeps at most one living current enemy: of several, the first in fighting order stays.
    /// </summary>
    public class EnsureUniqueCurrentEnemySystem : IExecuteSystem
    {
        private readonly IGroup<GameEntity> _currentEnemies;

        public EnsureUniqueCurrentEnemySystem(Contexts contexts)
        {
            _currentEnemies = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.CurrentEnemy).NoneOf(GameMatcher.Dying));
        }

        public void Execute()
        {
            if (_currentEnemies.count < 2) return;
            foreach (var enemy in _currentEnemies.GetEntities().OrderBy(SetCurrentEnemySystem.FightingOrder).Skip(1).ToList())
            {
                enemy.isCurrentEnemy = false;
            }
        }
    }
}
