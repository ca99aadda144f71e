/*
 * Declares the application's dependency component: getters for the shared objects the game uses,
 * covering UI, sound, notification and tutorial managers, repositories, services and use cases,
 * Unity scene objects, and mission, boost, reward, world and social event collaborators. Code
 * obtains a dependency by calling its getter rather than constructing it. Whether a getter hands
 * back one shared instance or a new one on each call is left to the implementing class. Two of the
 * returned types, IUserLoginService and IArenaService, are the ones IServiceModule builds from
 * their collaborators.
 */
namespace Injection.Components
{
    using Assets.Scripts.Domain.Repository;
    using Assets.Scripts.Ui.Screens.Main;
    using DeterministicSimulation;
    using Domain.Repository;
    using Domain.Service;
    using Garvotor;
    using Garvotor.Tutorial;
    using Injection.Module;
    using Notification;
    using Sound;
    using Ui.Base;
    using UnityEngine;
    using IApplication = Proxy.IApplication;
    using SocialEvent.Service;
    using SocialEvent.UseCases;
    using Mission.Domain.Service;
    using Mission.Domain.UseCases;
    using Data.Unit.Level;

    /// <summary>
    /// Every member is a parameterless getter, so adding a dependency means adding a getter here
    /// and implementing it in every class that implements this interface.
    /// </summary>
    public interface IApplicationComponent
    {
        Assets.Scripts.Localization.ILocalizationManager GetLocalizationManager();
        /// <summary>
        /// Music and sound effects share the ISoundManager type, so only the getter called tells
        /// the two apart; calling the wrong one still compiles.
        /// </summary>
        ISoundManager GetMusicManager();
        INotificationManager GetNotificationManager();
        ISoundManager GetSoundFxManager();
        ITutorialManager GetTutorialManager();
        IUiManager GetUIManager();

        IArenaService GetArenaService();
        /// <summary>
        /// Repository types carry a full namespace because both Assets.Scripts.Domain.Repository
        /// and Domain.Repository are imported, and the prefix states which one is meant.
        /// </summary>
        Assets.Scripts.Domain.Repository.IArenaRepository GetArenaRepository();
        Assets.Scripts.Domain.Repository.IDebugRepository GetDebugRepository();
        Domain.Repository.IGameInfoRepository GetGameInfoRepository();
        Assets.Scripts.Domain.Repository.IPlayerRepository GetPlayerRepository();
        Assets.Scripts.Domain.Repository.IPlayerCardCollectionApi GetPlayerCardCollectionApi();
        /// <summary>
        /// The pool repository is closed over Unity's GameObject, so this getter can only supply
        /// pools of GameObjects.
        /// </summary>
        Assets.Scripts.Domain.Repository.IPoolRepository<GameObject> GetPoolRepository();
        Assets.Scripts.Domain.Repository.IQuestionRepository GetQuestionRepository();
        Domain.Repository.IGameSettingsRepository GetGameSettingsRepository();
        Domain.Repository.IShopRepository GetShopRepository();
        Assets.Scripts.Domain.Repository.ISpawnStrategyRepository GetSpawnStrategyRepository();
        Data.Card.ICardLevelUpDefinitionRepository GetCardLevelUpDefinitionRepository();
        Assets.Scripts.Domain.Repository.IUserRepository GetUserRepository();
        Domain.Repository.IUserCredentialsRepository GetUserCredentialsRepository();
        Domain.Repository.IUserPreferencesRepository GetUserPreferencesRepository();
        Assets.Scripts.Domain.Repository.IVersionRepository GetVersionRepository();

        ISoundRepository GetSoundRepository();

        Garvotor.IIapService GetIapService();
        IItemGranterService GetItemGranterService();
        IShopService GetShopService();

        Assets.Scripts.Data.Client.ITurboRestClient GetRestClient();

        Assets.Scripts.Game.Factory.IEntityFactory GetEntityFactory();
        INotificationInitializer GetNotificationInitializer();
        Assets.Scripts.Data.Log.Amplitude.IEventLogger GetAmplitudeEventLogger();
        Assets.Scripts.Game.Deploy.IDeployStrategyResolver GetDeplyStrategyResolver();
        Login.ILoginPlatform GetLoginPlatform();
        /// <summary>
        /// Unity scene objects such as the UI camera and canvas come through the same component as
        /// the domain services.
        /// </summary>
        Camera GetUiCamera();
        Contexts GetContexts();
        Canvas GetCanvas();
        Assets.Scripts.Tutorial.UIHighlightView GetUIHighlightView();
        Assets.Scripts.Tutorial.GameObjectHighlightView GetGameObjectHighlightView();
        /// <summary>
        /// This returns the concrete ApplicationProxy class rather than an interface, so callers
        /// are tied to that class.
        /// </summary>
        Proxy.ApplicationProxy GetApplicationProxy();
        IArenaConfigRepository GetArenaConfigRepository();
        IUserLoginService GetUserLoginService();
        Data.Card.ICardDefinitionRepository GetCardDefinitionRepository();
        Ui.Screens.Deck.Presenter.IDeckUseCases GetDeckUseCases();
        Garvotor.Domain.UseCase.IUpgradeCardUseCase GetUpgradeCardUseCase();
        Domain.UseCase.IGetUserCardCollectionUseCase GetUserCardCollectionUseCase();
        Domain.UseCase.IGetPlayerProgressUseCase GetPlayerProgressUseCase();
        Domain.Repository.IPlayerCardCollectionRepository GetPlayerCardCollectionRepository();
        Domain.UseCase.IGetUnitLevelStatsUseCase GetUnitLevelStatsUseCase();
        Domain.UseCase.IGetSimulationUnitUseCase GetSimulationUnitUseCase();
        Domain.Model.IPlayerDeckRepository GetDeckRepository();
        IUnitLevelStatsRepository GetUnitLevelStatsRepository();
        Domain.UseCase.IStartMatchUseCase GetStartMatchUseCase();
        /// <summary>
        /// EndMatchUseCase is a concrete class while the other match use cases here are interfaces;
        /// replacing it means changing this signature and every implementation.
        /// </summary>
        Domain.UseCase.EndMatchUseCase GetEndMatchUseCase();

        /* Missions */
        MissionTimeService GetMissionTimeService();
        /// <summary>
        /// Mission getters return concrete MissionTimeService, MissionUseCases and
        /// MissionEventsTracker classes, while the matching IMissionTimeService, IMissionUseCases
        /// and IMissionEventsTracker interfaces are declared in the mission namespaces.
        /// </summary>
        Mission.Domain.ILastMissionRepository GetLastMissionRepository();
        Garvotor.Time.ITimeProvider GetTimeProvider();
        MissionUseCases GetMissionUseCases();
        IMissionService GetMissionService();
        IDailyRewardService GetDailyRewardService();
        Mission.Domain.ICurrentMissionRepository GetCurrentMissionRepository();
        MissionEventsTracker GetMissionEventsTracker();
        Mission.Domain.IMissionRepository GetMissionRepository();
        Mission.Domain.Service.IMissionAssetsRepository GetMissionAssetsRepository();
        Mission.Service.IMissionNotificationService GetMissionNotificationSerivce();

        /// <summary>
        /// Boost, reward and energy getters mix interfaces with concrete classes:
        /// GetActiveBoostDomainService, RewardGranter and PlayerEnergyRepository.
        /// </summary>
        Boost.IActivateBoostAction GetActivateBoostAction();
        Boost.GetActiveBoostDomainService GetActiveBoostDomainService();
        Boost.IBoostDefinitionRepository GetBoostDefinitionRepository();
        Reward.RewardGranter GetRewardGranter();

        Game.Setup.ISelectedLevelRepository GetSelectedLevelRepository();
        Domain.Repository.ILevelDefinitionRepository GetLevelDefinitionRepository();
        Domain.UseCase.ModifyCoinsUseCase GetModifyCoinsUseCase();

        Domain.Repository.IUnlockCardRepository GetUnlockCardRepository();

        Data.PlayerEnergyRepository GetPlayerEnergyRepository();
        Reward.IRewardRepository GetRewardRepository();

        Domain.Repository.IWorldConfigurationRepository GetWorldConfigurationRepository();
        Domain.Repository.IWorldDefinitionRepository GetWorldDefinitionRepository();
        Domain.UseCase.GetCurrentWorldUseCase GetGetCurrentWorldUseCase();

        Game.GameController GetGameController();
        Ui.Utils.SafeArea.ISafeAreaProvider GetSafeAreaProvider();
        Domain.UseCase.PurchaseEnergyUseCase GetPurchaseEnergyUseCase();
        Ui.Screens.Rewards.IRewardProgressRepository GetRewardProgressRepository();
        Domain.Repository.IPlayerPrefs GetPlayerPrefs();
        /// <summary>
        /// Social event getters return the notification service and progress repository as
        /// interfaces and SocialEventUseCases as a concrete class.
        /// </summary>
        ISocialEventNotificationService GetSocialEventNotificationService();
        SocialEventUseCases GetSocialEventUseCases();
        ISocialEventProgressRepository GetSocialEventProgressRepository();
        /// <summary>
        /// IGameplayLogger comes from the same Amplitude namespace as the IEventLogger returned by
        /// GetAmplitudeEventLogger.
        /// </summary>
        Assets.Scripts.Data.Log.Amplitude.IGameplayLogger GetGameplayLogger();
    }
}
