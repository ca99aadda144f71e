/*
 * Gets user preferences as an observable and stores updated preferences.
 */
using Domain.Model;
using UniRx;

namespace Domain.Repository
{
    public interface IUserPreferencesRepository
    {
        IObservable<UserPreferences> Get();
        void Store(UserPreferences updatedPreferences);
    }
}
