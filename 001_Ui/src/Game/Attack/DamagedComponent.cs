/*
 * Flag component with no data, set on entities of the Game context.
 */
using Entitas;

namespace Game.Attack
{
    [Game]
    public sealed class DamagedComponent : IComponent { }
}
