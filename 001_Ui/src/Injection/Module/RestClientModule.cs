/*
 * Sets up the REST layer: two request dispatchers and the client that uses both. One dispatcher
 * has a timeout with retries on timeout as well as on network errors, and the other has only
 * network error retries. The client reads its base URL from persistent storage and carries a
 * version made from the normalized platform and the application version.
 */
using Assets.Scripts.Data.Client;
using Assets.Scripts.Utils;
using Data.Client;
using Data.RequestDispatcher;
using UnityEngine;


namespace Injection.Module
{

    public class RestClientModule
    {
        /// <summary>
        /// These values are shared by both dispatchers, but only the standard one gets the timeout
        /// and the timeout retry count.
        /// </summary>
        private const int Timeout = 12;
        private const int TimeoutRetryAttempts = 3;
        private const int NetworkErrorRetryAttempts = 3;
        private const int NetworkErrorRetryDelay = 3;

        public RestClientModule()
        {
        }

        public IRequestDispatcher ProvideRequestDispatcher()
        {
            return new RequestDispatcher(
                Timeout,
                TimeoutRetryAttempts,
                NetworkErrorRetryAttempts,
                NetworkErrorRetryDelay
            );
        }

        /// <summary>
        /// Uses the shorter constructor, which takes no timeout values.
        /// </summary>
        public IRequestDispatcher ProvideNonTimeoutRequestDispatcher()
        {
            return new RequestDispatcher(NetworkErrorRetryAttempts, NetworkErrorRetryDelay);
        }

        public ITurboRestClient ProvideTurboRestClient(
            IRequestDispatcher requestDispatcher,
            IRequestDispatcher nonTimeoutRequestDispatcher)
        {
            // The URL is loaded on each call, so a change to stored data reaches only clients
            // created after it.
            var url = DataStorageUtil.LoadRestUrl(Application.persistentDataPath);
            IClientPlatformResolver platformResolver = new ClientPlatformResolver(Application.platform);
            var version = new ClientVersion(platformResolver.NormalizeClientPlatform(), Application.version);
            return new TurboRestClient(url, version, requestDispatcher, nonTimeoutRequestDispatcher);
        }

    }

}
