/*
 * Connects the preferences popup to its repositories. On start it fills the view with the stored
 * preferences, and on each change it saves a full snapshot of the view's values. It also builds
 * the support link from game info and the current language, passes it to the URL opener, and
 * forwards the close and language buttons back to the view.
 */
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui.Base;
using Domain.Model;
using Domain.Repository;
using Proxy;
using Ui.Models;
using UniRx;

namespace Ui.Screens.UserPreferencesPopup
{
    public class UserPreferencesPresenter : BasePresenter<IUserPreferencesView>
    {
        private const string SupportBaseUrl = "https://support.example/";
        
        private readonly IGameInfoRepository _gameInfoRepository;
        private readonly IUserPreferencesRepository _userPreferencesRepository;
        private readonly IUrlOpener _urlOpener;
        private readonly ILocalizationManager _localizationManager;

        public UserPreferencesPresenter(IUserPreferencesRepository userPreferencesRepository, IUrlOpener urlOpener, IGameInfoRepository gameInfoRepository,
            ILocalizationManager localizationManager)
        {
            _userPreferencesRepository = userPreferencesRepository;
            _urlOpener = urlOpener;
            _gameInfoRepository = gameInfoRepository;
            _localizationManager = localizationManager;
        }

        public void CloseButtonClicked()
        {
            GetView().ClosePopup();
        }

        /// <summary>
        /// Adds the bundle version, platform, OS and current language to the support address as
        /// query parameters, then hands the result to the URL opener.
        /// </summary>
        public void SupportButtonClicked()
        {
            GameInfo gameInfo = _gameInfoRepository.Get();
            string supportUrl = string.Format("{0}?app_game_version={1}&app_platform={2}&app_os_version={3}&app_language={4}&app_application=mobile", SupportBaseUrl,
                gameInfo.BundleVersion, gameInfo.Platform, gameInfo.OperatingSystem, _localizationManager.CurrentLanguage.ToString());
            _urlOpener.OpenUrl(supportUrl);
        }


        /// <summary>
        /// Copies the model field by field into the stored record. The constructor takes the flags
        /// first (music, notifications, sound), then the language, then the sound volume and the
        /// music volume.
        /// </summary>
        public void SaveUserPreferences(UserPreferencesModel userPreferencesModel)
        {
            _userPreferencesRepository.Store(new UserPreferences(
                userPreferencesModel.IsMusicActive,
                userPreferencesModel.IsNotificationsActive,
                userPreferencesModel.IsSoundActive,
                userPreferencesModel.LanguageSelected,
                userPreferencesModel.SoundVolume,
                userPreferencesModel.MusicVolume
                ));
        }


        /// <summary>
        /// Take(1) applies only the first preferences the repository emits. Later emissions,
        /// including those from this popup's own saves, do not write back into the widgets.
        /// </summary>
        public void OnViewStarted()
        {
            _userPreferencesRepository.Get()
               .Take(1)
               .Subscribe(preferences =>
               {
                   GetView().SetMusicActive(preferences.IsMusicActive);
                   GetView().SetNotificationsActive(preferences.IsNotificationsActive);
                   GetView().SetSoundActive(preferences.IsSoundActive);
                   GetView().SetSelectedLanguage(LanguageModel.From(preferences.LanguageSelected));
                   GetView().SetSoundVolume(preferences.SoundVolume);
                   GetView().SetMusicVolume(preferences.MusicVolume);
               });
        }

        public void LanguageButtonClicked()
        {
            GetView().ShowSelectLanguages();
        }
    }
}
