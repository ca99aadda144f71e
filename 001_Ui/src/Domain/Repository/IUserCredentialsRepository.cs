/*
 * User credentials store: Get and SocialLink return observables, while Store, Delete and
 * HasCredentials act directly; SocialLink takes a local user id, a provider and a payload.
 */
using Assets.Scripts.Domain.Model;
using UniRx;

namespace Domain.Repository
{
    public interface IUserCredentialsRepository {
        IObservable<IUserCredentials> Get();
        void Store(IUserCredentials userCredentials);
        void Delete();
        bool HasCredentials();
        IObservable<IUserCredentials> SocialLink(string localUserId, string socialProvider, string payload);
    }
}
