/*
 * Plays configured sounds over 24 AudioSource channels on the main camera, picking a channel per
 * SoundActions rule and scaling every channel by one master volume. CreateChannels must run before
 * any other call, since it builds the channel array. The Play overloads fill missing arguments
 * from the sound's config and all end in the five-argument Play, which takes the clip from the
 * sound repository. Paused channels are flagged so they aren't handed out as free.
 */
using System.Linq;
using Domain.Model;
using Domain.Repository;
using Garvotor.Logger;
using UnityEngine;
using static Assets.Scripts.Utils.Collections;

namespace Sound {
    public class SoundManager : ISoundManager {
        const int ChannelsCount = 24;
        const int NotFound = -1;

        private readonly ISoundConfigRepository _soundConfigRepository;
        private readonly ISoundRepository _soundRepository;
        private float _masterVolume = 1f;
        private ChannelSlot[] _channels;
        /// <summary>
        /// Set by PauseAll for channels that were playing, so GetEmptyChannelIdx treats them as
        /// busy even though a paused source reports not playing.
        /// </summary>
        private readonly bool[] _pausedChannels = new bool[ChannelsCount];

        public SoundManager(ISoundConfigRepository soundConfigRepository, ISoundRepository soundRepository) {
            _soundConfigRepository = soundConfigRepository;
            _soundRepository = soundRepository;
        }

        public void CreateChannels() {
            _channels = new ChannelSlot[ChannelsCount];
            for (var i = 0; i < ChannelsCount; i++) {
                _channels[i] = new ChannelSlot(Camera.main.gameObject.AddComponent<AudioSource>());
            }
        }

        public void Play(SoundsId soundId) {
            var soundConfig = _soundConfigRepository.Get(soundId);

            Play(soundId, soundConfig.Action, soundConfig.Volume, soundConfig.Loop, soundConfig.Delay);
        }

        public void Play(SoundsId soundId, SoundActions action) {
            var soundConfig = _soundConfigRepository.Get(soundId);

            Play(soundId, action, soundConfig.Volume, soundConfig.Loop, soundConfig.Delay);
        }

        public void Play(SoundsId soundId, SoundActions action, float volume) {
            var soundConfig = _soundConfigRepository.Get(soundId);

            Play(soundId, action, volume, soundConfig.Loop, soundConfig.Delay);
        }

        public void Play(SoundsId soundId, SoundActions action, float volume, bool loop) {
            var soundConfig = _soundConfigRepository.Get(soundId);

            Play(soundId, action, volume, loop, soundConfig.Delay);
        }

        public void Play(SoundsId soundId, SoundActions action, float volume, bool loop, float delay) {
            // A sound that never loaded, or loaded as a null clip, is skipped with a warning.
            if (!_soundRepository.IsLoaded(soundId)) {
                DLog.WarningFormat("SoundID {0} doesn't exist. Did you set the correct id value in the config data set?",
                    soundId);
                return;
            }

            var channelIdx = NotFound;
            // DontCare skips the lookup and takes a free channel. Other actions reuse the channel
            // that last played this id: IgnoreIfPlaying returns while it still plays, and Replace
            // stops it first.
            if (!action.Equals(SoundActions.DontCare)) {
                channelIdx = GetChannelIdxBySoundId(soundId);
                if (channelIdx != NotFound) {
                    var channel = _channels[channelIdx];
                    if (action.Equals(SoundActions.IgnoreIfPlaying) && channel.IsPlaying()) return;
                    if (action.Equals(SoundActions.Replace)) {
                        channel.Stop();
                    }
                }
            }

            // Replace on a sound last played on channel 3 restarts it on channel 3. With no match
            // the first free channel is used, and with none free the sound is dropped with a
            // warning.
            channelIdx = channelIdx != NotFound ? channelIdx : GetEmptyChannelIdx();
            if (channelIdx == NotFound) {
                DLog.WarningFormat(
                    "There is not an available channel for soundID {0} . Did you set the correct ChannelCount value?",
                    soundId);
                return;
            }

            _channels[channelIdx].Play(soundId, _soundRepository.Get(soundId), volume, _masterVolume, loop, delay);
        }

        public void StopBySoundId(SoundsId soundId) {
            foreach (var channel in _channels) {
                if (channel.Id == soundId) {
                    channel.Stop();
                }
            }
        }

        public void StopAll() {
            ForEach(_channels, (channel) => { channel.Stop(); });
        }

        public void PauseAll() {
            for (var i = 0; i < ChannelsCount; i++) {
                // OR-ing keeps flags from an earlier PauseAll, so pausing twice doesn't unmark
                // channels the first call paused.
                _pausedChannels[i] = _pausedChannels[i] || _channels[i].IsPlaying();
            }
            ForEach(_channels, (channel) => { channel.Pause(); });
        }

        public void UnPauseAll() {
            ForEach(_channels, (channel) => { channel.UnPause(); });
            // Clearing the flags lets resumed channels be chosen as free again once they stop.
            System.Array.Clear(_pausedChannels, 0, ChannelsCount);
        }

        public bool IsPlaying(SoundsId id) {
            return _channels.Any(channel => channel.Id == id && channel.IsPlaying());
        }

        public void SetVolume(float newVolume) {
            // An unchanged master volume skips touching all 24 channels.
            if (newVolume.Equals(_masterVolume)) {
                return;
            }

            _masterVolume = newVolume;
            ForEach(_channels, (channel) => { channel.SetMasterVolume(_masterVolume); });
        }

        private int GetEmptyChannelIdx() {
            for (var i = 0; i < ChannelsCount; i++) {
                if (!_channels[i].IsPlaying() && !_pausedChannels[i]) {
                    return i;
                }
            }

            return NotFound;
        }

        private int GetChannelIdxBySoundId(SoundsId id) {
            for (var i = 0; i < ChannelsCount; i++) {
                // Matches the last id a channel played, whether or not it still plays, so the
                // lowest-index match wins.
                if (_channels[i].Id == id) {
                    return i;
                }
            }

            return NotFound;
        }
    }
}
