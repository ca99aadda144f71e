/*
 * Immutable snapshot of user preferences. It holds music, sound and notification toggles, the
 * selected language, and separate sound and music volumes. Each toggle and volume is stored
 * independently, so a volume can be nonzero while its toggle is off.
 */
using Domain.Model;

namespace Ui.Models
{
    public class UserPreferencesModel
    {
        public readonly bool IsMusicActive;
        public readonly bool IsNotificationsActive;
        public readonly bool IsSoundActive;
        public readonly Language LanguageSelected;
        public readonly float SoundVolume;
        public readonly float MusicVolume;

        public UserPreferencesModel(bool isMusicActive, bool isNotificationsActive, bool isSoundActive, Language languageSelected, float soundVolume, float musicVolume)
        {
            IsMusicActive = isMusicActive;
            IsNotificationsActive = isNotificationsActive;
            IsSoundActive = isSoundActive;
            LanguageSelected = languageSelected;
            SoundVolume = soundVolume;
            MusicVolume = musicVolume;
        }
    }
}
