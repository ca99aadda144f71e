/*
 * Declares factory methods that build the user login service and the arena service, each receiving
 * every collaborator it needs as a parameter.
 */
namespace Injection.Module
{
    using Domain.Service;
    using Login;
    using Domain.Repository;
    using Assets.Scripts.Data.Log.Amplitude;

    public interface IServiceModule
    {
        /// <summary>
        /// Login needs the platform, event logger, user and credentials repositories and the
        /// IABTestingTagRepository.
        /// </summary>
        IUserLoginService ProvideUserLoginService(ILoginPlatform loginPlatform, IEventLogger eventLogger, Assets.Scripts.Domain.Repository.IUserRepository userRepository, Domain.Repository.IUserCredentialsRepository userCredentialsRepository, IABTestingTagRepository abTestingRepository);
        IArenaService ProvideArenaService(Assets.Scripts.Domain.Repository.IArenaRepository arenaRepository, Assets.Scripts.Domain.Repository.IPlayerRepository playerRepository, Garvotor.Tutorial.ITutorialManager tutorialManager);
    }
}
