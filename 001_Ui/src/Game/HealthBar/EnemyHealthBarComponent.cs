/*
 * Links an entity to the EnemyHealthBarView that registered it on Start.
 */
using Entitas;

namespace Game.HealthBar
{
    [Game]
    public sealed class EnemyHealthBarComponent : IComponent
    {
        public EnemyHealthBarView View;
    }
}
