/*
 * Logs the user in for an API configuration version and emits the result.
 */
using Assets.Scripts.Domain.Model;
using UniRx;

namespace Domain.Service
{
    public interface IUserLoginService {
        IObservable<LoginSuccessResult> Login(ApiConfigurationVersion apiConfigurationVersion);
    }
}
