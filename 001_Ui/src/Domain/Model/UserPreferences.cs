/*
 * Immutable music, sound, notification and language preferences; both volumes pass through
 * MathUtils.Clamp01 before they are stored. Equality compares all six fields by value.
 */
namespace Domain.Model
{
    public class UserPreferences
    {
        public readonly bool IsMusicActive;
        public readonly bool IsNotificationsActive;
        public readonly bool IsSoundActive;
        public readonly Language LanguageSelected;
        public readonly float SoundVolume;
        public readonly float MusicVolume;

        public UserPreferences(bool isMusicActive, bool isNotificationsActive, bool isSoundActive,
            Language languageSelected, float soundVolume, float musicVolume)
        {
            IsMusicActive = isMusicActive;
            IsNotificationsActive = isNotificationsActive;
            IsSoundActive = isSoundActive;
            LanguageSelected = languageSelected;
            SoundVolume = Utils.MathUtils.Clamp01(soundVolume);
            MusicVolume = Utils.MathUtils.Clamp01(musicVolume);
        }

        /// <summary>
        /// A null argument or an object of another type returns false. Otherwise every field must
        /// match, and the float volumes are compared exactly, so 0.5 and 0.5000001 are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as UserPreferences;
            if (other == null)
            {
                return false;
            }
            return other.IsMusicActive.Equals(IsMusicActive) &&
                   other.IsNotificationsActive.Equals(IsNotificationsActive) &&
                   other.IsSoundActive.Equals(IsSoundActive) &&
                   other.LanguageSelected.Equals(LanguageSelected) &&
                   other.SoundVolume.Equals(SoundVolume) &&
                   other.MusicVolume.Equals(MusicVolume);
        }
    }
}
