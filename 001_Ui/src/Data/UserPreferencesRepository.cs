/*
 * Exposes user preferences as a reactive value backed by a storage DAO. The first Get or Store
 * builds the property from stored data or from defaults, and every value it publishes is written
 * back to storage through StoreOnChange. Later Get calls return the same property, so subscribers
 * receive the current value and each later change.
 */
using Assets.Scripts.Localization;
using Data.Dao;
using Data.Model.Responses;
using Domain.Model;
using Domain.Repository;
using UniRx;

namespace Data
{
    public class UserPreferencesRepository : IUserPreferencesRepository
    {
        private readonly UserPreferences _default;
        private readonly IStorageDao<UserPreferencesResponse> _storage;
        private readonly ILocalizationManager _localizatorManager;
        private ReactiveProperty<UserPreferences> _prefs;


        public UserPreferencesRepository(IStorageDao<UserPreferencesResponse> storageDao, ILocalizationManager localizatorManager)
        {
            _storage = storageDao;
            this._localizatorManager = localizatorManager;
        }

        public IObservable<UserPreferences> Get()
        {
            return _prefs ?? InitializePrefs();
        }

        public void Store(UserPreferences updatedPreferences)
        {
            // A Store before any Get initializes first, so the new value still goes through the
            // subscription that writes to storage.
            if (_prefs == null)
            {
                InitializePrefs();
            }

            // ReactiveProperty publishes nothing when the new value equals the current one under
            // its equality comparer, so an equal value causes no storage write.
            _prefs.Value = updatedPreferences;
        }

        #region Private methods

        private IObservable<UserPreferences> InitializePrefs()
        {
            UserPreferences prefs = null;
            if (_storage.Exists())
            {
                var response = _storage.Get();
                // The stored language is restored along with the other values.
                prefs = new UserPreferences(
                    response.IsMusicActive,
                    response.IsNotificationsActive,
                    response.IsSoundActive,
                    response.LanguageSelected,
                    response.SoundVolume,
                    response.MusicVolume);
            }
            _prefs = new ReactiveProperty<UserPreferences>(prefs ?? GetDefault());
            // UniRx ReactiveProperty pushes its current value to each new subscriber, so this
            // subscription immediately writes the loaded or default preferences back to storage.
            _prefs.Subscribe(StoreOnChange);
            return _prefs;
        }

        private UserPreferences GetDefault()
        {
            // Default values: music, notifications and sound on, Language.es, and both sound and
            // music volume at 0.8.
            return new UserPreferences(true, true, true, Language.es, .8f,.8f);
        }

        private void StoreOnChange(UserPreferences updatedPreferences)
        {
            var storage = new UserPreferencesResponse
            {
                IsMusicActive = updatedPreferences.IsMusicActive,
                IsSoundActive = updatedPreferences.IsSoundActive,
                IsNotificationsActive = updatedPreferences.IsNotificationsActive,
                LanguageSelected = updatedPreferences.LanguageSelected,
                MusicVolume = updatedPreferences.MusicVolume,
                SoundVolume = updatedPreferences.SoundVolume
            };
            _storage.Store(storage);
        }
        #endregion

    }

}
