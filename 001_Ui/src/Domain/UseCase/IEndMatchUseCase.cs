/*
 * Ends a match with its result; the observable emits Unit.
 */
using Assets.Scripts.Domain.Model;
using UniRx;

namespace Domain.UseCase {
    public interface IEndMatchUseCase {
        IObservable<Unit> Execute(MatchResult matchResult);
    }
}
