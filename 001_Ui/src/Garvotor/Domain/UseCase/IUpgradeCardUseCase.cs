/*
 * Levels up a card by its code and returns an observable of the upgraded card model.
 */
using UniRx;

namespace Garvotor.Domain.UseCase
{
    public interface IUpgradeCardUseCase
    {
        IObservable<UpgradedCardModel> LevelUp(string cardCode);
    }
}
