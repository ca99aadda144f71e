/*
 * Spends coins directly; earning coins returns an observable int.
 */
using UniRx;

namespace Domain.UseCase
{
    public interface IModifyCoinsUseCase {
        void SpendCoins(int coins);
        IObservable<int> EarnCoins(int coins);
    }
}
