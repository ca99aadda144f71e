/*
 * Empty marker component in the game context, with no fields.
 */
using Entitas;

namespace Game.Hero
{
    [Game]
    public sealed class HeroComponent : IComponent { }
}
