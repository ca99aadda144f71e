/*
 * Asks the REST client for the current configuration version and caches the last value received,
 * so GetApiConfigurationVersion can return it without a new call.
 */
using Assets.Scripts.Data.Client;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Data.Model.Responses;
using UniRx;

namespace Assets.Scripts.Data
{
    public class VersionRepository : IVersionRepository
    {
        private readonly ITurboRestClient _turboRestClient;
        private ApiConfigurationVersion _apiConfigurationVersion;

        public VersionRepository(ITurboRestClient turboRestClient)
        {
            _turboRestClient = turboRestClient;
        }

        public IObservable<ApiConfigurationVersion> VerifyVersion()
        {
            // The cache is written inside the selector, so it is set only once a response passes
            // through. Until then GetApiConfigurationVersion returns null.
            return _turboRestClient.VerifyVersion().Select(response => _apiConfigurationVersion = new ApiConfigurationVersion(response.currentConfigurationVersion));
        }

        public ApiConfigurationVersion GetApiConfigurationVersion()
        {
            return _apiConfigurationVersion;
        }
    }
}
