/*
 * Builds the domain services. The login service is built over the login platform, event logger,
 * user and credentials repositories and A/B testing tags. The arena service is built over the
 * arena and player repositories and the tutorial manager. No state is kept, and each call makes a
 * new service.
 */
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Repository;
using Domain.Repository;
using Domain.Service;
using Garvotor.Tutorial;
using Login;


namespace Injection.Module
{

    public class ServiceModule : IServiceModule
    {

        public ServiceModule()
        {
        }

        public IUserLoginService ProvideUserLoginService(ILoginPlatform loginPlatform, IEventLogger eventLogger,
            IUserRepository userRepository, IUserCredentialsRepository userCredentialsRepository,
            IABTestingTagRepository abTestingRepository)
        {
            return new UserLoginService(loginPlatform, eventLogger, userRepository, userCredentialsRepository,
                abTestingRepository);
        }

        public IArenaService ProvideArenaService(IArenaRepository arenaRepository,
            IPlayerRepository playerRepository, ITutorialManager tutorialManager)
        {
            return new ArenaService(arenaRepository, playerRepository, tutorialManager);
        }

    }

}
