/*
 * Read-only access to the GameInfo object.
 */
using Domain.Model;

namespace Domain.Repository
{
    public interface IGameInfoRepository
    {
        GameInfo Get();
    }
}
