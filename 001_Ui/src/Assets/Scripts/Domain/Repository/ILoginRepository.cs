/*
 * Logs in with the user's credentials under the configuration version from the version check.
 */
using Assets.Scripts.Domain.Model;
using UniRx;

namespace Assets.Scripts.Domain.Repository
{
    public interface ILoginRepository
    {
        IObservable<LoginSuccessResult> Login(ApiConfigurationVersion apiConfigurationVersion, IUserCredentials userCredentials);
    }
}
