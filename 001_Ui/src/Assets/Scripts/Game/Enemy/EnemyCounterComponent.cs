/*
 * Links an entity to the EnemyCounterView that created it in Start, so counter systems can reach
 * that view.
 */
using Entitas;

namespace Assets.Scripts.Game.Enemy
{
    [Game]
    public sealed class EnemyCounterComponent : IComponent
    {
        public EnemyCounterView View;
    }
}
