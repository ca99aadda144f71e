/*
 * Flag for entities that can be hit; CreateUnit sets it on units that have health.
 */
using Entitas;

namespace Assets.Scripts.Game.Health
{
    [Game]
    public sealed class DamageableComponent : IComponent { }
}
