/*
 * Preferences pop-up contract. Music and sound each have an on/off state and a volume, while
 * notifications have only an on/off state. It also covers the chosen language and a way to open
 * the language picker.
 */
using Ui.Models;
using Assets.Scripts.Ui.Base;

namespace Ui.Screens.UserPreferencesPopup
{
    public interface IUserPreferencesView : BaseViewContract
    {
        void ClosePopup();
        void SetMusicActive(bool isActive);
        void SetSoundActive(bool isActive);
        void SetNotificationsActive(bool isActive);
        void SetMusicVolume(float normalizedVolume);
        void SetSoundVolume(float normalizedVolume);
        void SetSelectedLanguage(LanguageModel selectedLanguage);
        void ShowSelectLanguages();
    }
}
