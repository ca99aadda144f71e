/*
 * Holds the current player, read with Get and saved with Store.
 */
using Domain.Model;

namespace Assets.Scripts.Domain.Repository
{
    public interface IPlayerRepository
    {
        IPlayer Get();
        void Store(IPlayer player);
    }
}
