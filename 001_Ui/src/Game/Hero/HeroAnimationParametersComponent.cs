/*
 * Two bool flags, IsHappy and IsAngry, stored on a game entity.
 */
using Entitas;

namespace Game.Hero
{
    [Game]
    public sealed class HeroAnimationParametersComponent : IComponent
    {
        public bool IsHappy;
        public bool IsAngry;
    }
}
