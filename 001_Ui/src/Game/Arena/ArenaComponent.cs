/*
 * Flag component set on the entity that ArenaCreationSystem creates at initialization.
 */
using Entitas;

namespace Game.Arena
{
    [Game]
    public sealed class ArenaComponent : IComponent { }
}
