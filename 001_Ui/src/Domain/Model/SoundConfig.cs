/*
 * Immutable sound settings: asset path, sound id, action, volume, loop flag and delay. Only the
 * path and id are required; the rest default to DontCare, volume 1, no loop and no delay, and none
 * of the values is range-checked.
 */
using Sound;

namespace Domain.Model
{
    public class SoundConfig
    {
        public readonly string Path;
        public readonly SoundsId SoundId;
        public readonly SoundActions Action;
        public readonly float Volume;
        public readonly bool Loop;
        public readonly float Delay;

        public SoundConfig(string path, SoundsId soundId, SoundActions action = SoundActions.DontCare, float volume = 1f,
            bool loop = false, float delay = 0f)
        {
            Path = path;
            SoundId = soundId;
            Volume = volume;
            Loop = loop;
            Delay = delay;
            Action = action;
        }
    }
}
