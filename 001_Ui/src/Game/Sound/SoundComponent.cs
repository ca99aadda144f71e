/*
 * Names the sound a one-shot sound entity asks PlaySoundSystem to play.
 */
using Entitas;
using Sound;

namespace Game.Sound
{
    [Game]
    public sealed class SoundComponent : IComponent
    {
        public SoundsId Id;
    }
}
