/*
 * Declares a platform login that takes an API configuration version and reports a
 * LoginSuccessResult through a UniRx observable.
 */
namespace Login
{
    using Assets.Scripts.Domain.Model;
    using UniRx;

    public interface ILoginPlatform
    {
        IObservable<LoginSuccessResult> Login(ApiConfigurationVersion apiConfigurationVersion);
    }
}
