/*
 * Loads the available languages, reads the stored user preferences once, and shows the list with
 * the preferred language highlighted. Choosing a language copies every other preference field
 * unchanged into a new preferences object, stores it, and closes the popup. OnViewStarted must
 * have delivered preferences before OnSelectLanguage runs, because that method reads them.
 */
using System.Linq;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui.Base;
using Domain.Model;
using Domain.Repository;
using Ui.Models;
using UniRx;

namespace Ui.Screens.SelectLanguagePopup
{
public class SelectLanguagePresenter : BasePresenter<ISelectLanguageView>
{
    private readonly ILocalizationManager _localizationManager;
    private readonly IUserPreferencesRepository _userPreferencesRepository;
    private UserPreferences _userPreferences;
    private LanguageModel[] _availableLanguages;

    public SelectLanguagePresenter(ILocalizationManager localizationManager,
        IUserPreferencesRepository userPreferencesRepository)
    {
        _localizationManager = localizationManager;
        _userPreferencesRepository = userPreferencesRepository;
    }

    public void OnViewStarted()
    {
        // The available languages are cached here so that IsSameAsPreferences and
        // SetAvailableLanguages use the same array.
        _availableLanguages = _localizationManager.GetAvailableLanguages()
            .Select(LanguageModel.From)
            .ToArray();

        _userPreferencesRepository.Get()
            .Take(1)
            .Subscribe(UpdateSelectedLanguage);
    }

    private void UpdateSelectedLanguage(UserPreferences preferences)
    {
        _userPreferences = preferences;
        // If no available language matches the saved one, the fallback language from the
        // localization manager is shown as selected instead.
        var selectedLanguage = _availableLanguages.FirstOrDefault(IsSameAsPreferences) ??
                               LanguageModel.From(_localizationManager.GetFallbackLanguage());

        GetView().SetAvailableLanguages(_availableLanguages);
        GetView().SetSelectedLanguage(selectedLanguage);
    }

    private bool IsSameAsPreferences(LanguageModel languageModel)
    {
        return languageModel.Language == _userPreferences.LanguageSelected;
    }

    public void OnSelectLanguage(LanguageModel selectedLanguage)
    {
        // Every field except the language comes from the preferences loaded at start.
        var newPreferences = new UserPreferences(
            _userPreferences.IsMusicActive,
            _userPreferences.IsNotificationsActive,
            _userPreferences.IsSoundActive, 
            selectedLanguage.Language,
            _userPreferences.SoundVolume, 
            _userPreferences.MusicVolume);
        _userPreferencesRepository.Store(newPreferences);
        CloseButtonClicked();
    }

    public void CloseButtonClicked()
    {
        GetView().ClosePopUp();
    }
}
}
