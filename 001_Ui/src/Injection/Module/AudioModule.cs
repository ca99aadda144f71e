/*
 * Creates the sound components: a config repository, a loader, a repository built on both, and a
 * sound manager built on the config and sound repositories. The module keeps no state, and each
 * Provide call makes a new object, so the caller decides what is shared.
 */
using Data;
using Domain.Repository;
using Sound;


namespace Injection.Module
{

    public class AudioModule
    {

        public AudioModule()
        {
        }

        public ISoundManager ProvideSoundManager(ISoundConfigRepository soundConfigRepository,
            ISoundRepository soundRepository)
        {
            var soundManager = new SoundManager(soundConfigRepository, soundRepository);
            // Channels are created here so the manager is already set up when any caller receives
            // it.
            soundManager.CreateChannels();
            return soundManager;
        }

        public ISoundLoader ProvideSoundLoader()
        {
            return new SoundLoader();
        }

        public ISoundConfigRepository ProvideSoundConfigRepository()
        {
            return new SoundConfigRepository();
        }

        public ISoundRepository ProvideSoundRepository(ISoundConfigRepository soundConfigRepository,
            ISoundLoader soundLoader)
        {
            return new SoundRepository(soundConfigRepository, soundLoader);
        }
    }
}
