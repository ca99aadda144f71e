/*
 * Flag for the enemy's side; the factory sets it on units, weapons, slots, projectiles and splash
 * damage.
 */
using Entitas;

namespace Assets.Scripts.Game.Enemy
{
    [Game]
    public sealed class EnemyComponent : IComponent { }
}
