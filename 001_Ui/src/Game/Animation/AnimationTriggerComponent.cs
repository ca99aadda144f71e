/*
 * Game-context component holding a name; owned ones are destroyed once their owner is gone.
 */
using Entitas;

namespace Game.Animation
{
    [Game]
    public sealed class AnimationTriggerComponent : IComponent
    {
        public string Name;
    }
}
