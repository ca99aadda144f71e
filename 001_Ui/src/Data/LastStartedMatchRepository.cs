using Domain.Repository;

namespace Data
{
    /// <summary>
    /// Remembers the id of the match started last, until it is ended.
    /// </summary>
    public class LastStartedMatchRepository : ILastStartedMatchRepository
    {
        private string _matchId;

        public string GetMatchId()
        {
            return _matchId;
        }

        public void StoreMatchId(string matchId)
        {
            _matchId = matchId;
        }

        public void Clean()
        {
            _matchId = null;
        }
    }
}
