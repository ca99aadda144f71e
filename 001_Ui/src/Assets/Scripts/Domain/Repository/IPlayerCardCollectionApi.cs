using Assets.Scripts.Domain.Model;
using Data.Model.Responses;
using UniRx;

namespace Assets.Scripts.Domain.Repository
{
    /// <summary>
    /// Server side of the player's cards: the deck stored locally is sent as a whole.
    /// </summary>
    public interface IPlayerCardCollectionApi
    {
        IObservable<bool> UpdateDeck(User user);
        IObservable<LevelUpResponse> LevelUp(User user, string cardCode);
    }
}
