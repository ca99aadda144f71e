/*
 * An Entitas game component holding a unit's animation speed. A speed of zero or below disables
 * its animator.
 */
using Entitas;

namespace Game.Animation
{
    [Game]
    public sealed class AnimationSpeedComponent : IComponent
    {
        public float Speed;
    }
}
