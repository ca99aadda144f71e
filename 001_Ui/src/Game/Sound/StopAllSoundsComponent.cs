/*
 * Order entity asking StopAllSoundsSystem to silence every sound effect.
 */
using Entitas;

namespace Game.Sound
{
    [Game]
    public sealed class StopAllSoundsComponent : IComponent { }
}
