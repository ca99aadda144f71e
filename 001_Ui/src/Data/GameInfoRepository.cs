using Domain.Model;
using Domain.Repository;
using Proxy;

namespace Data
{
    /// <summary>
    /// Builds the game info from the running application and device on every call.
    /// </summary>
    public class GameInfoRepository : IGameInfoRepository
    {
        private readonly ISystemInfo _systemInfo;
        private readonly IApplication _application;

        public GameInfoRepository(ISystemInfo systemInfo, IApplication application)
        {
            _systemInfo = systemInfo;
            _application = application;
        }

        public GameInfo Get()
        {
            return new GameInfo(_application.GetVersion(), _application.GetPlatform(), _systemInfo.GetOperatingSystem());
        }
    }
}
