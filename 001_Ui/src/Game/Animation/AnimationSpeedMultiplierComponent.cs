/*
 * An Entitas game component carrying a float animation speed multiplier for an entity.
 */
using Entitas;

namespace Game.Animation
{
    [Game]
    public sealed class AnimationSpeedMultiplierComponent : IComponent
    {
        public float Speed;
    }
}
