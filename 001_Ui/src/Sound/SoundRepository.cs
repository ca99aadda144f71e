/*
 * Loads and caches sound clips by id, taking each id's path from the sound config repository and
 * prefixing the Sfx/ folder. Load hands all paths to the sound loader, pairs each emitted clip
 * with its id in order and stores it, then emits one Unit after the last pair. Get throws for an
 * id without a stored non-null clip, so callers check IsLoaded first, as SoundManager does.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Model;
using Domain.Repository;
using UniRx;
using UnityEngine;

namespace Sound {
    public class SoundRepository : ISoundRepository {
        const string SoundFxFolderName = "Sfx/";

        private readonly Dictionary<SoundsId, AudioClip> _loadedAudioClips;
        private readonly ISoundConfigRepository _soundConfigRepository;
        private readonly ISoundLoader _soundLoader;

        public SoundRepository(ISoundConfigRepository soundConfigRepository, ISoundLoader soundLoader) {
            _soundConfigRepository = soundConfigRepository;
            _soundLoader = soundLoader;
            _loadedAudioClips = new Dictionary<SoundsId, AudioClip>();
        }

        public IObservable<Unit> Load(params SoundsId[] soundsIds) {
            // Zip relies on the loader emitting one clip per path in id order. Last waits until
            // every clip is stored before signalling; with no ids, it has no pair to emit.
            return _soundLoader.LoadAll(GetAllSoundPaths(soundsIds))
                .Zip(soundsIds.ToObservable(), StoreSound)
                .Last()
                .Select(_ => Unit.Default);
        }

        public IObservable<Unit> LoadAll() {
            var allSoundsIds = _soundConfigRepository.GetAll().Select(ExtractSoundId).ToArray();
            return Load(allSoundsIds);
        }

        public AudioClip Get(SoundsId soundsId) {
            if (!IsLoaded(soundsId)) {
                throw new KeyNotFoundException(string.Format("Sound with id \"{0}\" was not loaded.", soundsId));
            }

            return _loadedAudioClips[soundsId];
        }

        public bool IsLoaded(SoundsId soundsId) {
            var wasLoaded = _loadedAudioClips.TryGetValue(soundsId, out var audioClip);
            // A null clip from a failed load is stored but still counts as not loaded.
            return wasLoaded && audioClip != null;
        }

        private string[] GetAllSoundPaths(SoundsId[] soundsIds) {
            return soundsIds.Select(_soundConfigRepository.Get)
                .Select(ExtractSoundPath)
                .ToArray();
        }

        private string ExtractSoundPath(SoundConfig soundConfig) {
            return SoundFxFolderName + soundConfig.Path;
        }

        private SoundsId ExtractSoundId(SoundConfig soundConfig) {
            return soundConfig.SoundId;
        }

        private AudioClip StoreSound(AudioClip audioClip, SoundsId soundsId) {
            return _loadedAudioClips[soundsId] = audioClip;
        }
    }
}
