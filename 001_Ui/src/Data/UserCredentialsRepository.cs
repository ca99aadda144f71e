/*
 * Keeps the current user's id and token, caching them in memory and persisting them through a
 * storage DAO, and obtains new ones from the REST client's social-link call. Get loads storage
 * into the cache on first use, and Store writes the cache and storage together. A successful
 * SocialLink response flows through OnReceiveSuccess into Store, so the cache and storage agree
 * after each of these paths.
 */
using Assets.Scripts.Data.Client;
using Data.Model.Responses;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Data.Dao;
using Data.Model.Requests;
using Domain.Model;
using Domain.Repository;
using Garvotor.Logger;
using UniRx;

namespace Data
{
    public class UserCredentialsRepository : IUserCredentialsRepository
    {
        /// <summary>
        /// Shared fallback that Get returns whenever nothing is cached or stored; it is never
        /// assigned to the cache.
        /// </summary>
        public static readonly IUserCredentials EmptyCredentials = new EmptyUserCredentials();
        private readonly ITurboRestClient _turboRestClient;
        private IUserCredentials _userCredentials;
        private readonly IStorageDao<global::Data.Model.Responses.UserCredentials> _storage;

        public UserCredentialsRepository(IStorageDao<global::Data.Model.Responses.UserCredentials> storageDao, ITurboRestClient turboRestClient)
        {
            _storage = storageDao;
            _turboRestClient = turboRestClient;
        }
        public IObservable<IUserCredentials> Get()
        {
            // Storage is read only while the cache is empty. Once loaded, later calls skip storage
            // even if it changes, until Delete clears the cache.
            if (_userCredentials == null && _storage.Exists())
            {
                var userCredentials = _storage.Get();
                _userCredentials = new DefaultUserCredentials(userCredentials.UserId, userCredentials.Token);
            }

            // Observable.Return emits the value on subscribe and then completes. When storage was
            // empty the cache stays null, so the next call checks storage again.
            return Observable.Return(_userCredentials ?? EmptyCredentials);
        }

        public void Store(IUserCredentials userCredentials)
        {
            var storage = new global::Data.Model.Responses.UserCredentials
            {
                UserId = userCredentials.GetUserId(),
                Token = userCredentials.GetToken()
            };
            // The cache is set before the write, so Get already sees the new credentials even if
            // the storage call throws.
            _userCredentials = userCredentials;
            _storage.Store(storage);
        }

        /// <summary>
        /// Removes the stored copy and clears the cached credentials, so Get returns
        /// EmptyCredentials afterwards.
        /// </summary>
        public void Delete()
        {
            _userCredentials = null;
            _storage.Delete();
        }

        /// <summary>
        /// Checks storage, not the cache.
        /// </summary>
        public bool HasCredentials()
        {
            return _storage.Exists();
        }

        public IObservable<IUserCredentials> SocialLink(string socialId, string socialProvider, string payload)
        {
            DLog.Info("SocialLink -> Login request socialId: " + socialId + " socialProvider: " + socialProvider);
            var socialLinkRequest = GetSocialLinkRequest(socialId, socialProvider, payload);
            // Select and Do run for each emitted response only once the returned observable is
            // subscribed. Credentials are therefore stored only if a caller subscribes and the
            // request succeeds; an error from the client skips OnReceiveSuccess.
            return _turboRestClient.SocialLink(socialLinkRequest).Select(OnReceiveSuccess).Do(_ => { DLog.Info("SocialLink -> Login success!"); });
        }

        private static SocialLinkRequest GetSocialLinkRequest(string socialId, string socialProvider, string payload)
        {
            var socialLinkRequest = new SocialLinkRequest
            {
                socialId = socialId,
                socialProvider = socialProvider,
                payload = payload
            };
            return socialLinkRequest;
        }

        private IUserCredentials OnReceiveSuccess(UserCredentialsResponse userCredentialsResponse)
        {
            DLog.Info("User credentials received successfully userId: " + userCredentialsResponse.userId);

            var userCredentials = new DefaultUserCredentials(userCredentialsResponse.userId, userCredentialsResponse.token);
            Store(userCredentials);
            return userCredentials;
        }
    }
}
