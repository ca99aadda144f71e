using Assets.Scripts.Domain.Model;
using UniRx;

namespace Assets.Scripts.Domain.Repository
{
    /// <summary>
    /// The signed-in user. store is lower-case, as its callers write it.
    /// </summary>
    public interface IUserRepository
    {
        User Get();
        void store(User user);
        IObservable<User> UpdateUserProfile(string username, int age, string gender);
    }
}
