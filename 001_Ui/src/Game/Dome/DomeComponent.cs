/*
 * Flag component in the Game context; it carries no data of its own.
 */
using Entitas;

namespace Game.Dome
{
    [Game]
    public sealed class DomeComponent : IComponent { }
}
