/*
 * Flag component with no data: an entity either has it or does not.
 */
using Entitas;

namespace Assets.Scripts.Game.Enemy
{
    [Game]
    public sealed class CurrentEnemyComponent : IComponent { }
}
