/*
 * Logs a user in through the login platform and, for each login result, saves and reports the
 * user's data. The nested Observable.Do calls apply innermost first. For each result the order is:
 * store the user and credentials, add the A/B testing tag, log the user id, then log the A/B group
 * as a user property.
 */
using System;
using Login;
using Domain.Model;
using Domain.Repository;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Repository;

namespace Domain.Service
{
    public class UserLoginService : IUserLoginService
    {
        readonly ILoginPlatform _loginPlatform;
        readonly IEventLogger _eventLogger;
        readonly IUserRepository _userRepository;
        readonly IUserCredentialsRepository _userCredentialsRepository;
        readonly IABTestingTagRepository _abTestingTagRepository;

        public UserLoginService(ILoginPlatform loginPlatform,
                                IEventLogger eventLogger,
                                IUserRepository userRepository,
                                IUserCredentialsRepository userCredentialsRepository,
                                IABTestingTagRepository abTestingTagRepository)
        {
            _loginPlatform = loginPlatform;
            _eventLogger = eventLogger;
            _userRepository = userRepository;
            _userCredentialsRepository = userCredentialsRepository;
            _abTestingTagRepository = abTestingTagRepository;
        }

        public UniRx.IObservable<LoginSuccessResult> Login(ApiConfigurationVersion apiConfigurationVersion)
        {
            // Nothing is stored or logged until a result is emitted to a subscriber. An exception
            // in any step ends the stream and skips the steps after it.
            return UniRx.Observable.Do(
                UniRx.Observable.Do(
                    UniRx.Observable.Do(
                        UniRx.Observable.Do(_loginPlatform.Login(apiConfigurationVersion), StoreLoginResult),
                        StoreAbTestingTag),
                    LogUserIdProperty),
                LogAbTestingEvent);
        }

        void StoreLoginResult(LoginSuccessResult loginSuccessResult)
        {
            var user = loginSuccessResult.User;
            _userRepository.store(user);
            // Credentials are built from the user's UserId and Token, after the user itself has
            // been stored.
            StoreCredentials(user);
        }

        void StoreCredentials(User user)
        {
            _userCredentialsRepository.Store(GetUserCredentials(user));
        }

        static IUserCredentials GetUserCredentials(User user)
        {
            return new DefaultUserCredentials(user.UserId, user.Token);
        }

        void LogAbTestingEvent(LoginSuccessResult loginSuccessResult)
        {
            var userABTestingTag = loginSuccessResult.UserABTestingTag;
            // StoreAbTestingTag stores the tag whether it is valid or not, but only a valid tag is
            // logged as the ab_test_group property.
            if (userABTestingTag.IsValid())
            {
                _eventLogger.LogUserProperty(UserPropertyName.ab_test_group,
                    userABTestingTag.Tag);
            }
        }

        void StoreAbTestingTag(LoginSuccessResult loginSuccessResult)
        {
            _abTestingTagRepository.AddTag(loginSuccessResult.UserABTestingTag);
        }

        void LogUserIdProperty(LoginSuccessResult loginInformation)
        {
            var user = loginInformation.User;
            _eventLogger.LogUserId(user.UserId);
        }
    }
}
