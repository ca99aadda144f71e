/*
 * Plays, stops, pauses and resumes sounds by SoundsId, reports whether a sound is playing, creates
 * channels, and sets the volume.
 */
namespace Sound
{
    public interface ISoundManager
    {
        void CreateChannels();
        /// <summary>
        /// Each Play overload adds one parameter to the one before it: action, then volume, loop
        /// and delay. Implementations choose the values used when a parameter is left out.
        /// </summary>
        void Play(SoundsId soundId);
        void Play(SoundsId soundId, SoundActions action);
        void Play(SoundsId soundId, SoundActions action, float volume);
        void Play(SoundsId soundId, SoundActions action, float volume, bool loop);
        void Play(SoundsId soundId, SoundActions action, float volume, bool loop, float delay);
        void StopBySoundId(SoundsId soundId);
        void StopAll();
        void PauseAll();
        void UnPauseAll();
        bool IsPlaying(SoundsId id);
        void SetVolume(float newVolume);
    }
}
