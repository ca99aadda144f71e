using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Domain.Repository;
using Garvotor.Logger;
using UniRx;

namespace Login
{
    /// <summary>
    /// Sign-in shared by the platforms. Stored credentials log in as they are. Without them, a
    /// platform whose user is authenticated first links that account (the server answers with the
    /// credentials of the user bound to it); otherwise the empty credentials log in and the server
    /// makes a new user. The login result's credentials are stored by the login service.
    /// </summary>
    public abstract class AbstractBaseLogin : ILoginPlatform
    {
        private readonly IUserCredentialsRepository _userCredentialsRepository;
        private readonly ILoginRepository _loginRepository;

        protected AbstractBaseLogin(IUserCredentialsRepository userCredentialsRepository, ILoginRepository loginRepository)
        {
            _userCredentialsRepository = userCredentialsRepository;
            _loginRepository = loginRepository;
        }

        public IObservable<LoginSuccessResult> Login(ApiConfigurationVersion apiConfigurationVersion)
        {
            return _userCredentialsRepository.Get()
                .SelectMany(credentials => credentials.IsEmpty() ? LinkPlatformUser(credentials) : Observable.Return(credentials))
                .SelectMany(credentials => _loginRepository.Login(apiConfigurationVersion, credentials));
        }

        private IObservable<IUserCredentials> LinkPlatformUser(IUserCredentials emptyCredentials)
        {
            if (!IsAuthenticated())
            {
                DLog.Info(GetPlatform() + " user not authenticated, logging in as a new user");
                return Observable.Return(emptyCredentials);
            }

            return _userCredentialsRepository.SocialLink(GetLocalUserId(), GetPlatform(), GetToken());
        }

        /// <summary>
        /// The id of the platform's user; the token stands for it unless the platform has its own.
        /// </summary>
        protected virtual string GetLocalUserId()
        {
            return GetToken();
        }

        protected abstract string GetPlatform();

        protected abstract string GetToken();

        protected abstract bool IsAuthenticated();
    }
}
