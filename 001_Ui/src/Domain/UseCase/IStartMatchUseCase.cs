/*
 * Starts a match; the result arrives as an observable int.
 */
using UniRx;

namespace Domain.UseCase
{
    public interface IStartMatchUseCase
    {
        IObservable<int> Execute();
    }
}
