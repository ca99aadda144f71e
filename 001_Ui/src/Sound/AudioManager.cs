/*
 * Keeps sound effect and music volume in step with the user preferences stream. Each emitted
 * preference sets both managers, using zero for a sound type that is switched off.
 */
using Domain.Repository;
using Sound;
using UniRx;

namespace Sound {
    public class AudioManager {
        public AudioManager(IUserPreferencesRepository userPreferencesRepository, 
                            ISoundManager soundFxManager, 
                            ISoundManager musicManager) {
            userPreferencesRepository.Get()
                .Subscribe(updatedPreferences => {
                    soundFxManager.SetVolume(updatedPreferences.IsSoundActive ? updatedPreferences.SoundVolume : 0f);
                    musicManager.SetVolume(updatedPreferences.IsMusicActive ? updatedPreferences.MusicVolume : 0f);
                });
        }
    }
}
