/*
 * Keeps the id of the last started match; Clean clears it.
 */
namespace Domain.Repository
{
    public interface ILastStartedMatchRepository
    {
        string GetMatchId();
        void StoreMatchId(string matchId);
        void Clean();
    }
}
