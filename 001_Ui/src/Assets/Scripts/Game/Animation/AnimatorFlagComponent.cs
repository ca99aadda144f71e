/*
 * Entitas game component holding a single string, Value.
 */
using Entitas;

namespace Assets.Scripts.Game.Animation
{
    [Game]
    public sealed class AnimatorFlagComponent : IComponent
    {
        public string Value;
    }
}
