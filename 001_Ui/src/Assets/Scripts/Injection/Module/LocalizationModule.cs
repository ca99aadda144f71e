/*
 * Builds the localization manager from the localization config held by the application context,
 * passing it the available localizations, the fallback language and the font configuration.
 */
using Assets.Scripts.Localization;

namespace Assets.Scripts.Injection.Module
{

    public class LocalizationModule
    {

        private readonly ApplicationContext _applicationContext;

        public LocalizationModule(ApplicationContext applicationContext)
        {
            _applicationContext = applicationContext;
        }

        /// <summary>
        /// Each call reads the config at call time and constructs a new manager.
        /// </summary>
        public ILocalizationManager ProvideLocalizationManager()
        {
            var localizationConfig = _applicationContext.LocalizationConfig;
            return new LocalizationManager(
                localizationConfig.GetLocalizations(),
                localizationConfig.FallbackLanguage,
                localizationConfig.FontsConfiguration
            );
        }

    }

}
