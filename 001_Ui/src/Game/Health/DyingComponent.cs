/*
 * Flag that DeathSystem sets on entities whose health has reached zero or below.
 */
using Entitas;

namespace Game.Health
{
    [Game]
    public sealed class DyingComponent : IComponent { }
}
