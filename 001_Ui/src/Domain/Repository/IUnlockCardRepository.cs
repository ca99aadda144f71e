/*
 * Records unlocked card codes and checks whether a code is unlocked.
 */
namespace Domain.Repository {
    public interface IUnlockCardRepository {
        void Add(string cardCode);
        bool IsUnlocked(string cardCode);
    }
}
