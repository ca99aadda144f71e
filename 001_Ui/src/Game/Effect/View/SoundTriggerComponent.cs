/*
 * Holds a SoundsId sound value for an entity in the game context.
 */
using Entitas;
using Sound;

namespace Game.Effect.View
{
    [Game]
    public sealed class SoundTriggerComponent : IComponent
    {
        public SoundsId Sound;
    }
}
