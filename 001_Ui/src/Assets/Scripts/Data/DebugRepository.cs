using Assets.Scripts.Data.Client;
using Assets.Scripts.Domain.Repository;

namespace Assets.Scripts.Data
{
    /// <summary>
    /// Debug tools' access to the server for the signed-in user; no debug call is made yet.
    /// </summary>
    public class DebugRepository : IDebugRepository
    {
        private readonly ITurboRestClient _turboRestClient;
        private readonly IUserRepository _userRepository;

        public DebugRepository(ITurboRestClient turboRestClient, IUserRepository userRepository)
        {
            _turboRestClient = turboRestClient;
            _userRepository = userRepository;
        }
    }
}
