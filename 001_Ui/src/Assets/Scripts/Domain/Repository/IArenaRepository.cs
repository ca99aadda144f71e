/*
 * Keeps the arenas: Store saves a list and Empty clears it.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;

namespace Assets.Scripts.Domain.Repository
{
    public interface IArenaRepository
    {
        IEnumerable<Arena> GetAll();
        void Store(IList<Arena> arenas);
        void Empty();
    }
}
