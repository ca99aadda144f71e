/*
 * Holds a single player in memory; Store overwrites it and Get returns the latest one, null before
 * any Store.
 */
using Domain.Model;
using Assets.Scripts.Domain.Repository;

namespace Assets.Scripts.Data
{
    public class PlayerRepository : IPlayerRepository
    {
        private IPlayer _player;

        public void Store(IPlayer player)
        {
            _player = player;
        }

        public IPlayer Get()
        {
            return _player;
        }
    }
}
