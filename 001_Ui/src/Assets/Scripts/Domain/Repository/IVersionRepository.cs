using Assets.Scripts.Domain.Model;
using UniRx;

namespace Assets.Scripts.Domain.Repository
{
    public interface IVersionRepository
    {
        /// <summary>
        /// Checks this client against the server and gives the configuration version to log in with.
        /// </summary>
        IObservable<ApiConfigurationVersion> VerifyVersion();
    }
}
