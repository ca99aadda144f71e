using System.Linq;
using Entitas;

namespace Assets.Scripts.Game.Enemy
{
    /// <summary>
    /// When no living enemy is the current one, the first living enemy in fighting order becomes
    /// current and the fallen one stops being it. The last enemy stays current as it dies.
    /// </summary>
    public class SetCurrentEnemySystem : IExecuteSystem
    {
        private readonly IGroup<GameEntity> _livingEnemies;
        private readonly IGroup<GameEntity> _currentEnemies;

        public SetCurrentEnemySystem(Contexts contexts)
        {
            _livingEnemies = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Enemy).NoneOf(GameMatcher.Dying));
            _currentEnemies = contexts.game.GetGroup(GameMatcher.CurrentEnemy);
        }

        /// <summary>
        /// Enemies are fought in the order of their slots, which follow the order they were created in.
        /// </summary>
        public static long FightingOrder(GameEntity enemy)
        {
            return enemy.hasUnitSlot ? enemy.unitSlot.Value : long.MaxValue - enemy.creationIndex;
        }

        public void Execute()
        {
            if (_livingEnemies.count == 0 || _livingEnemies.GetEntities().Any(enemy => enemy.isCurrentEnemy)) return;
            foreach (var fallen in _currentEnemies.GetEntities()) fallen.isCurrentEnemy = false;
            _livingEnemies.GetEntities().OrderBy(FightingOrder).First().isCurrentEnemy = true;
        }
    }
}
