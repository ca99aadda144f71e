/*
 * Wraps one AudioSource as a reusable channel that remembers which sound it last played and scales
 * its volume by a master volume.
 */
using UnityEngine;

namespace Sound {
    public class ChannelSlot {
        private readonly AudioSource _channel;
        private float _volume, _masterVolume;
        /// <summary>
        /// Stays set after the clip ends, so SoundManager can find this channel again by sound id.
        /// </summary>
        public SoundsId Id;

        public ChannelSlot(AudioSource channel) {
            _channel = channel;
            // Turned off so the source added to the camera doesn't play by itself.
            _channel.playOnAwake = false;
        }

        public void Play(SoundsId id, AudioClip clip, float volume, float masterVolume, bool loop, float delay) {
            Id = id;
            _masterVolume = masterVolume;
            _channel.clip = clip;
            _channel.loop = loop;
            _channel.PlayDelayed(delay);
            SetVolume(volume);
        }

        public bool IsPlaying() {
            return _channel.isPlaying;
        }

        public void Stop() {
            _channel.Stop();
        }

        public void Pause() {
            _channel.Pause();
        }

        public void UnPause() {
            _channel.UnPause();
        }

        private void SetVolume(float volume) {
            _volume = volume;
            UpdateVolume();
        }

        public void SetMasterVolume(float masterVolume) {
            _masterVolume = masterVolume;
            UpdateVolume();
        }

        private void UpdateVolume() {
            // A clip volume of 0.5 and a master of 0.8 give an output volume of 0.4.
            _channel.volume = _volume * _masterVolume;
        }
    }
}
