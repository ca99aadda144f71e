/*
 * Builds and hands out the application's shared services. The constructor wraps one factory per
 * service in a ScopedLazyProvider or ScopedImmediateProvider and stores it in a readonly field,
 * and each Get method returns that field's Provide() result. Factories are either module methods
 * passed as method groups or lambdas that gather their arguments through the same Get methods, so
 * asking for one service walks its dependency graph; for example GetRestClient reaches both
 * request dispatchers. Public getters are the component's outward surface, while the private ones
 * exist only to feed factories inside this class.
 */
using Assets.Scripts.Data.Client;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Data.Mapper;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Game.Deploy;
using Assets.Scripts.Game.Factory;
using Assets.Scripts.Injection;
using Assets.Scripts.Injection.Module;
using Assets.Scripts.Localization;
using Assets.Scripts.Tutorial;
using Data;
using Data.Card;
using Data.Mapper;
using Data.Model.Responses;
using Data.RequestDispatcher;
using Data.Unit.Level;
using Domain.Mapper;
using Domain.Model;
using Domain.Repository;
using Domain.Service;
using Domain.UseCase;
using Garvotor;
using Garvotor.Domain.UseCase;
using Garvotor.Time;
using Garvotor.Tutorial;
using Game;
using Game.Setup;
using Injection.Module;
using Login;
using Mission.Domain;
using Mission.Domain.Service;
using RandomUtils;
using SocialEvent.Service;
using SocialEvent.UseCases;
using Ui.Base;
using Ui.Screens.Deck.Presenter;
using Ui.Screens.Rewards;
using Ui.Utils.SafeArea;
using UnityEngine;
using Boost;
using IArenaService = Domain.Service.IArenaService;
using Notification;
using Proxy;
using Reward;
using Sound;

namespace Injection.Components
{
    /// <summary>
    /// Every service is wired from the seven modules passed to the constructor. Each Get method
    /// does nothing but return its provider's Provide() result, with one exception: GetUserMapper
    /// builds a new UserMapper on every call. Adding a service takes three steps: add a provider
    /// field, assign it in the constructor, and add a getter that returns its Provide() result.
    /// </summary>
    public class ApplicationComponent : IApplicationComponent
    {
        /// <summary>
        /// Each field holds the provider for one service. Each is assigned exactly once in the
        /// constructor and is read only by its matching Get method, so factories never touch
        /// another provider field directly.
        /// </summary>
        private readonly IProvider<ICardDefinitionRepository> _cardRepositoryProvider;
        /// <summary>
        /// Despite the field name, this provider serves ICardLevelUpDefinitionRepository through
        /// GetCardLevelUpDefinitionRepository. Four factories use it: the upgrade-card use case,
        /// the user-card-collection use case, the player card domain service and the card level-up
        /// domain service.
        /// </summary>
        private readonly IProvider<ICardLevelUpDefinitionRepository> _cardUpgradeDefinitionRepositoryProvider;
        /// <summary>
        /// This field is a provider despite its verb-like name. GetCardLevelUpDomainService is its
        /// only reader, and that getter is private, so the service reaches outside code only inside
        /// the objects it is passed to.
        /// </summary>
        private readonly IProvider<ICardLevelUpDomainService> _getCardLevelUpDomainService;
        private readonly IProvider<IArenaRepository> _arenaProvider;
        private readonly IProvider<IArenaConfigRepository> _arenaConfigRepositoryProvider;
        private readonly IProvider<IArenaService> _arenaServiceProvider;
        private readonly IProvider<ApplicationContext> _applicationContextProvider;
        private readonly IProvider<IBoostDefinitionRepository> _boostDefinitionRepositoryProvider;
        /// <summary>
        /// This provider is read by the private GetMatchRepository. It is the one
        /// ILastStartedMatchRepository handed to both the start-match and the end-match use case
        /// factories.
        /// </summary>
        private readonly IProvider<Domain.Repository.ILastStartedMatchRepository> _matchRepositoryProvider;
        private readonly IProvider<ITurboRestClient> _turboRestClientProvider;
        private readonly IProvider<IPoolRepository<GameObject>> _poolRepositoryProvider;
        private readonly IProvider<IQuestionRepository> _questionRepositoryProvider;
        private readonly IProvider<IEntityFactory> _entityFactoryProvider;
        private readonly IProvider<IUiManager> _uiManagerProvider;
        private readonly IProvider<Canvas> _canvasProvider;
        private readonly IProvider<ILoginRepository> _loginProvider;
        private readonly IProvider<IUserRepository> _userProvider;
        private readonly IProvider<IGameSettingsRepository> _settingProvider;
        private readonly IProvider<IDeckUseCases> _deckUseCasesProvider;
        private readonly IProvider<IUpgradeCardUseCase> _upgradeCardUseCaseProvider;
        private readonly IProvider<ISpawnStrategyRepository> _spawnStrategyRepositoryProvider;
        private readonly IProvider<QuestionMapper> _questionMapperProvider;
        private readonly IProvider<Contexts> _contextsProvider;
        /// <summary>
        /// This is the provider for the card collection API, not the API itself. The deck use
        /// cases, the shop service and the upgrade-card use case each reach it through
        /// GetPlayerCardCollectionApi.
        /// </summary>
        private readonly IProvider<IPlayerCardCollectionApi> _playerCardCollectionApi;
        /// <summary>
        /// This provider serves IPlayerCardCollectionRepository. It is built straight from a module
        /// method with no dependencies, and six factories in the constructor read it.
        /// </summary>
        private readonly IProvider<IPlayerCardCollectionRepository> _cardCollectionProvider;
        private readonly IProvider<IPlayerRepository> _playerProvider;
        private readonly IProvider<IEventLogger> _eventLoggerProvider;
        private readonly IProvider<IDebugRepository> _debugProvider;
        private readonly IProvider<DeckToUpdateDeckRequestMapper> _deckToUpdateDeckRequestMapperProvider;
        /// <summary>
        /// This provider is read only by the private
        /// GetUpdateRatingModelToRatingUpdateResultMapper.
        /// </summary>
        private readonly IProvider<UpdateRatingModelToRatingUpdateResultMapper> 
            _updateRatingModelToRatingUpdateResultMapperProvider;
        private readonly IProvider<PlayerModelMapper> _playerModelMapperProvider;
        private readonly IProvider<IDeployStrategyResolver> _deployStrategyResolver;
        private readonly IProvider<ILocalizationManager> _localizationManagerProvider;
        private readonly IProvider<ITutorialManager> _tutorialManager;
        private readonly IProvider<UIHighlightView> _uiHighlightProvider;
        private readonly IProvider<GameObjectHighlightView> _gameObjectHighlightProvider;
        private readonly IProvider<IVersionRepository> _versionRepositoryProvider;
        /// <summary>
        /// Both sound-manager fields have the same interface type and identical factories. Only
        /// their order in the call that builds AudioManager tells them apart.
        /// </summary>
        private readonly IProvider<ISoundManager> _soundFxManagerProvider;
        /// <summary>
        /// This field shares its type and factory with _soundFxManagerProvider. Keeping two
        /// provider fields means the music and effects getters go through separate providers.
        /// </summary>
        private readonly IProvider<ISoundManager> _musicManagerProvider;
        private readonly IProvider<ISoundRepository> _soundRepositoryProvider;
        private readonly IProvider<INotificationManager> _notificationManagerProvider;
        private readonly IProvider<INotificationInitializer> _notificationInitializerProvider;
        private readonly IProvider<IIapService> _iapServiceProvider;
        private readonly IProvider<IShopService> _shopServiceProvider;
        private readonly IProvider<IShopRepository> _shopRepositoryProvider;
        private readonly IProvider<IUserPreferencesRepository> _userPreferencesRepositoryProvider;
        private readonly IProvider<ILevelDefinitionRepository> _levelDefinitionRepositoryProvider;
        private readonly IProvider<ApplicationProxy> _applicationProxy;
        private readonly IProvider<IItemGranterService> _itemGranterServiceProvider;
        private readonly IProvider<IUserCredentialsRepository> _userCredentialsRepositoryProvider;
        private readonly IProvider<ISoundConfigRepository> _soundConfigRepository;
        private readonly IProvider<ILoginPlatform> _loginPlatform;
        private readonly IProvider<AudioManager> _audioManager;
        private readonly IProvider<Camera> _uiCameraProvider;
        private readonly IProvider<IGameInfoRepository> _gameInfoRepositoryProvider;
        /// <summary>
        /// Two dispatchers share the IRequestDispatcher type. Nothing but the field and getter
        /// names keeps the ordinary dispatcher apart from the non-timeout one.
        /// </summary>
        private readonly IProvider<IRequestDispatcher> _requestDispatcherProvider;
        /// <summary>
        /// This dispatcher is passed as the second argument to ProvideTurboRestClient. It is not
        /// reachable from outside the class.
        /// </summary>
        private readonly IProvider<IRequestDispatcher> _nonTimeoutRequestDispatcherProvider;
        private readonly IProvider<ISoundLoader> _soundLoaderProvider;
        private readonly IProvider<IUserLoginService> _userLoginServiceProvider;
        private readonly IProvider<IGetPlayerProgressUseCase> _getPlayerProgressUseCaseProvider;
        private readonly IProvider<IPlayerCardDomainService> _playerCardDomainServiceProvider;

        private readonly IProvider<IGetUserCardCollectionUseCase> _getUserCardCollectionUseCaseProvider;

        private readonly IProvider<IGetUnitLevelStatsUseCase> _getUnitLevelStatsUseCaseProvider;

        private readonly IProvider<IPlayerDeckRepository> _deckRepositoryProvider;

        private readonly IProvider<IGetSimulationUnitUseCase> _getSimulationUnitUseCaseProvider;

        private readonly IProvider<PlayerCardResponseToDeckMapper> _cardCollectionToDeckMapperProvider;
        private readonly IProvider<PlayerCardResponseToCardCollectionMapper> _cardCollectionToCardCollectionMapper;
        private readonly IProvider<IABTestingTagRepository> _abTestingTagRepositoryProvider;
        private readonly IProvider<IUnitLevelStatsRepository> _unitlevelStatsRepositoryProvider;
        private readonly IProvider<ISelectedLevelRepository> _selectedLevelRepositoryProvider;
        private readonly IProvider<ModifyCoinsUseCase> _modifyCoinsUseCaseProvider;
        private readonly IProvider<IUnlockCardRepository> _unlockCardRepositoryProvider;
        private readonly IProvider<PlayerEnergyRepository> _playerEnergyRepositoryProvider;
        private readonly IProvider<IRewardRepository> _rewardRepositoryProvider;
        private readonly IProvider<IWorldConfigurationRepository> _worldConfigurationRepositoryProvider;
        private readonly IProvider<GetCurrentWorldUseCase> _getCurrentWorldUseCaseProvider;
        private readonly IProvider<GameController> _gameControllerProvider;
        private readonly IProvider<IStartMatchUseCase> _startMatchUseCaseProvider;
        private readonly IProvider<EndMatchUseCase> _endMatchUseCaseProvider;
        private readonly IProvider<ISafeAreaProvider> _safeAreaProviderProvider;
        /// <summary>
        /// This provider holds the mapper from a PlayerRosterItemResponse array to PlayerRoster.
        /// The login repository and end-match use case factories read it through the private
        /// GetPlayerRosterMapper.
        /// </summary>
        private readonly IProvider<IMapper<PlayerRosterItemResponse[], PlayerRoster>> _playerRosterMapperProvider;
        private readonly IProvider<PurchaseEnergyUseCase> _purchaseEnergyUseCaseProvider;
        private readonly IProvider<IRewardProgressRepository> _rewardProgressRepository;
        private readonly IProvider<ICurrentMissionRepository> _currentMissionRepositoryProvider;
        private readonly IProvider<MissionEventsTracker> _missionEventsTrackerProvider;
        private readonly IProvider<MissionTimeService> _missionTimeServiceProvider;
        /// <summary>
        /// Despite its name, this provider backs GetLastMissionRepository. The mission time service
        /// and the mission use cases receive the repository it provides.
        /// </summary>
        private readonly IProvider<ILastMissionRepository> _lastMissionStartTimeRepositoryProvider;
        private readonly IProvider<ITimeProvider> _timeProviderProvider;
        private readonly IProvider<Mission.Domain.UseCases.MissionUseCases> _missionUseCasesProvider;
        private readonly IProvider<IMissionRepository> _missionRepositoryProvider;
        /// <summary>
        /// This is the provider for the player prefs store. The store is the only dependency of the
        /// repositories for reward progress, current mission, last mission, active boosts and
        /// social event progress, and also of the mission events tracker.
        /// </summary>
        private readonly IProvider<Domain.Repository.IPlayerPrefs> _playerPrefsProvider;
        private readonly IProvider<IMissionAssetsRepository> _missionAssetsRepositoryProvider;
        private readonly IProvider<IMissionService> _missionServiceProvider;
        private readonly IProvider<Mission.Service.IMissionNotificationService> 
            _missionNotificationServiceProvider;
        private readonly IProvider<IActivateBoostAction> _activateBoostActionProvider;
        private readonly IProvider<GetActiveBoostDomainService> _getActiveBoostDomainServiceProvider;
        private readonly IProvider<IActiveBoostRepository> _activeBoostRepositoryProvider;
        private readonly IProvider<RewardGranter> _rewardGranterProvider;
        private readonly IProvider<IDailyRewardService> _dailyRewardServiceProvider;

        private readonly IProvider<ILevelDefinitionMapper> _levelDefinitionMapperProvider;
        private readonly IProvider<WorldDefinitionMapper> _worldDefinitionMapperProvider;
        private readonly IProvider<IWorldDefinitionRepository> _worldDefinitionRepositoryProvider;
        private readonly IProvider<SocialEventUseCases> _socialEventUseCasesProvider;
        private readonly IProvider<ISocialEventProgressRepository> _socialEventProgressRepositoryProvider;
        private readonly IProvider<IGetTeamProgressesDomainService> _getTeamProgressesDomainServiceProvider;
        /// <summary>
        /// This provider feeds both the social event use cases and the team-progresses domain
        /// service through GetRandom.
        /// </summary>
        private readonly IProvider<IRandom> _getRandomProvider;
        private readonly IProvider<ISocialEventNotificationService> _socialEventNotificationServiceProvider;
        private readonly IProvider<IGameplayLogger> _gameplayLoggerProvider;

        /// <summary>
        /// Each module supplies only the services whose factories name it. serviceModule builds
        /// just the arena service and the user login service, localizationModule just the
        /// localization manager, and restClientModule the two dispatchers and the rest client. The
        /// other modules build the rest: uiModule supplies the canvas, UI manager and highlight
        /// views, and audioModule the sound pieces. Every ScopedImmediateProvider below is assigned
        /// after all the fields its factory reaches, directly or through other factories. Keep that
        /// ordering when moving lines, because a Get call on a field that is not yet assigned
        /// dereferences null.
        /// </summary>
        public ApplicationComponent(ApplicationModule applicationModule,
            MapperModule mapperModule,
            IServiceModule serviceModule,
            LocalizationModule localizationModule,
            RestClientModule restClientModule,
            UiModule uiModule,
            AudioModule audioModule)
        {
            // This mapper comes from mapperModule and is assigned first. Both the login repository
            // and the end-match use case read it.
            _playerRosterMapperProvider =
                new ScopedLazyProvider<IMapper<PlayerRosterItemResponse[], PlayerRoster>>(
                    mapperModule.providePlayerRosterMapper);

            // The level definition repository is built with no arguments. The login repository
            // factory passes it on.
            _levelDefinitionRepositoryProvider =
                new ScopedLazyProvider<ILevelDefinitionRepository>(applicationModule.ProvideLevelDefinitionRepository);

            // The lambda reads _selectedLevelRepositoryProvider when it runs, not when it is
            // written. That is why it can name a field assigned further down in the constructor.
            _worldDefinitionRepositoryProvider =
                new ScopedLazyProvider<IWorldDefinitionRepository>
                    (() =>
                    {
                        // This repository depends on the selected-level repository. That makes it
                        // the base of the chain that runs through the world configuration
                        // repository to GetCurrentWorldUseCase.
                        return applicationModule.ProvideWorldDefinitionRepository(GetSelectedLevelRepository());
                    });

            // This dispatcher is assigned before _turboRestClientProvider. It must stay above that
            // immediate provider, whose factory reads it.
            _requestDispatcherProvider =
                new ScopedImmediateProvider<IRequestDispatcher>(restClientModule.ProvideRequestDispatcher);
            
            // The non-timeout dispatcher also sits above the rest client provider. The rest
            // client's factory reaches both dispatchers.
            _nonTimeoutRequestDispatcherProvider =
                new ScopedImmediateProvider<IRequestDispatcher>(
                    restClientModule.ProvideNonTimeoutRequestDispatcher);

            _playerModelMapperProvider =
                new ScopedImmediateProvider<PlayerModelMapper>(mapperModule.ProvidePlayerModelMapper);

            // The level and world definition mappers are used only by the login repository
            // factory.
            _levelDefinitionMapperProvider =
                new ScopedLazyProvider<ILevelDefinitionMapper>(mapperModule.ProvideLevelDefinitionMapper);
            
            _worldDefinitionMapperProvider =
                new ScopedLazyProvider<WorldDefinitionMapper>(mapperModule.ProvideWorldDefinitionMapper);

            // The sound loader is reached only by the sound repository factory, through the
            // private GetSoundLoader.
            _soundLoaderProvider =
                new ScopedLazyProvider<ISoundLoader>(audioModule.ProvideSoundLoader);

            _soundRepositoryProvider =
                new ScopedLazyProvider<ISoundRepository>(
                    () => { return audioModule.ProvideSoundRepository(GetSoundConfigRepository(), GetSoundLoader()); });

            // This immediate provider is placed after _playerModelMapperProvider, the only field
            // its factory reads.
            _updateRatingModelToRatingUpdateResultMapperProvider =
                new ScopedImmediateProvider<UpdateRatingModelToRatingUpdateResultMapper>(
                    () => { return mapperModule.ProvideUpdateRatingModelToRatingUpdateResultMapper(GetPlayerModelMapper()); });

            // The card definition repository is built with no dependencies. It is one of the most
            // shared services: the login repository, the deck and card use cases, both card domain
            // services and the simulation-unit use case all take it.
            _cardRepositoryProvider =
                new ScopedLazyProvider<ICardDefinitionRepository>(applicationModule.ProvideCardDefinitionRepository);

            // The application context is read only by the canvas and UI manager factories.
            _applicationContextProvider =
                new ScopedImmediateProvider<ApplicationContext>(applicationModule.ProvideApplicationContext);

            // The rest client takes both dispatchers in a fixed order: the ordinary one first,
            // then the non-timeout one. Swapping the two arguments would still compile because
            // both are IRequestDispatcher.
            _turboRestClientProvider =
                new ScopedImmediateProvider<ITurboRestClient>(() =>
                {
                    // Many factories call GetRestClient, including the login, user, question,
                    // debug, version, credentials, shop, modify-coins, energy and match services.
                    // Each of them is therefore handed what this single provider returns.
                    return restClientModule.ProvideTurboRestClient(GetRequestDispatcher(), GetNonTimeoutRequestDispatcher());
                });

            // The login repository has the widest fan-in here, with nine arguments. It pulls in
            // rest, mapping, card and level data. Its world definition repository in turn reaches
            // the selected-level repository.
            _loginProvider = new ScopedLazyProvider<ILoginRepository>(() =>
            {
                // GetUserMapper creates a new UserMapper on each call. The login repository and
                // the user repository therefore each receive their own mapper instance.
                return applicationModule.ProvideLoginRepository(GetRestClient(),
                    GetUserMapper(),
                    GetPlayerModelMapper(),
                    GetCardDefinitionRepository(),
                    GetLevelDefinitionRepository(),
                    GetPlayerRosterMapper(),
                    GetLevelDefinitionMapper(),
                    GetWorldDefinitionMapper(),
                    GetWorldDefinitionRepository());
            });

            // The user repository is built from the rest client and a fresh UserMapper. Many
            // factories below take it, including the tutorial manager, arena-adjacent deck use
            // cases, shop, match and mission notification services.
            _userProvider = new ScopedLazyProvider<IUserRepository>(() =>
            {
                return applicationModule.ProvideUserRepository(GetRestClient(), GetUserMapper());
            });

            // The game settings repository is built with no dependencies. The reward progress
            // repository, mission time service, mission use cases, social event use cases and
            // team-progresses service all read it.
            _settingProvider = new ScopedLazyProvider<IGameSettingsRepository>(applicationModule.ProvideSettingRepository);

            _poolRepositoryProvider =
                new ScopedLazyProvider<IPoolRepository<GameObject>>(applicationModule.ProvidePoolRepository);

            _spawnStrategyRepositoryProvider =
                new ScopedLazyProvider<ISpawnStrategyRepository>(applicationModule.ProvideSpawnStrategyRepository);

            _selectedLevelRepositoryProvider =
                new ScopedLazyProvider<ISelectedLevelRepository>(applicationModule.ProvideSelectedLevelRepository);

            // Besides rest data, the question repository takes the user preferences and
            // selected-level repositories. The start-match use case receives it.
            _questionRepositoryProvider =
                new ScopedLazyProvider<IQuestionRepository>(() =>
                {
                    return applicationModule.ProvideQuestionRepository(GetRestClient(),
                        GetQuestionMapper(),
                        GetUserPreferencesRepository(),
                        GetSelectedLevelRepository());
                });

            // The deck use cases reach GetArenaRepository and GetArenaConfigRepository, whose
            // providers are assigned further down. That is allowed only because this provider is
            // lazy. The factory also walks through the arena service to the tutorial manager.
            _deckUseCasesProvider = new ScopedLazyProvider<IDeckUseCases>(() =>
            {
                return applicationModule.ProvideDeckUseCases(GetCardDefinitionRepository(),
                    GetPlayerCardCollectionApi(),
                    GetArenaRepository(),
                    GetUserRepository(),
                    GetArenaConfigRepository(),
                    GetLocalizationManager(),
                    GetArenaService(), 
                    GetDeckRepository(),
                    GetUserCardCollectionUseCase());
            });


            // The question mapper is read only through the private GetQuestionMapper by the
            // question repository factory.
            _questionMapperProvider =
                new ScopedLazyProvider<QuestionMapper>(mapperModule.ProvideQuestionMapper);


            // The card collection API combines the rest client, the deck-to-update-request mapper,
            // the card collection and deck repositories, and two response mappers. The two mappers
            // come from applicationModule, not mapperModule.
            _playerCardCollectionApi =
                new ScopedLazyProvider<IPlayerCardCollectionApi>(() =>
                {
                    return applicationModule.ProvideCardCollectionApi(GetRestClient(), 
                        GetDeckToUpdateDeckRequestMapper(),
                        GetPlayerCardCollectionRepository(),
                        GetDeckRepository(),
                        GetCardCollectionToDeckMapper(),
                        GetCardCollectionToCardCollectionMapper());
                        });

            // The entity factory below receives the Contexts instance returned through
            // GetContexts. It is the same provider that the public getter exposes.
            _contextsProvider = new ScopedLazyProvider<Contexts>(applicationModule.ProvideContexts);

            _entityFactoryProvider =
                new ScopedLazyProvider<IEntityFactory>(() => { return applicationModule.ProvideEntityFactory(GetContexts()); });

            // The deploy strategy resolver is built with no dependencies. Its public getter keeps
            // the spelling GetDeplyStrategyResolver.
            _deployStrategyResolver =
                new ScopedLazyProvider<IDeployStrategyResolver>(applicationModule.ProvideDeployStrategyResolver);

            _playerProvider = new ScopedLazyProvider<IPlayerRepository>(applicationModule.ProvidePlayerRepository);

            _arenaProvider = new ScopedLazyProvider<IArenaRepository>(applicationModule.ProvideArenaRepository);

            // This logger provider is what GetAmplitudeEventLogger returns. The notification
            // manager, shop, upgrade-card, user-login, coin, energy, mission, social-event and
            // gameplay-logger factories all take it.
            _eventLoggerProvider =
                new ScopedLazyProvider<IEventLogger>(applicationModule.ProvideAmplitudeEventLogger);

            _debugProvider = new ScopedImmediateProvider<IDebugRepository>(() =>
            {
                return applicationModule.ProvideDebugRepository(GetRestClient(), GetUserRepository());
            });

            // The deck-to-update-request mapper is read only by the card collection API factory,
            // through a private getter.
            _deckToUpdateDeckRequestMapperProvider =
                new ScopedImmediateProvider<DeckToUpdateDeckRequestMapper>(mapperModule
                    .ProvideDeckToUpdateDeckRequestMapper);

            // The card level-up definitions are built with no dependencies.
            _cardUpgradeDefinitionRepositoryProvider =
                new ScopedLazyProvider<ICardLevelUpDefinitionRepository>(applicationModule.ProvideCardLevelUpDefinitionRepository);

            // The canvas and the UI manager are both built from the same ApplicationContext
            // provider.
            _canvasProvider = new ScopedLazyProvider<Canvas>(() => { return uiModule.ProvideCanvas(GetApplicationContext()); });

            _uiManagerProvider = new ScopedLazyProvider<IUiManager>(() => { return uiModule.ProvideUiManager(GetApplicationContext()); });

            // The localization manager is immediate and needs nothing. The user preferences,
            // notification manager and initializer, and both notification services take it.
            _localizationManagerProvider =
                new ScopedImmediateProvider<ILocalizationManager>(localizationModule.ProvideLocalizationManager);

            // The effects manager is built from the sound config repository and the sound
            // repository.
            _soundFxManagerProvider = new ScopedLazyProvider<ISoundManager>(() =>
            {
                return audioModule.ProvideSoundManager(GetSoundConfigRepository(), GetSoundRepository());
            });

            // This factory makes the same call as the effects manager above. Whether the two
            // managers end up as distinct objects depends on what ProvideSoundManager returns.
            _musicManagerProvider = new ScopedLazyProvider<ISoundManager>(() =>
            {
                return audioModule.ProvideSoundManager(GetSoundConfigRepository(), GetSoundRepository());
            });

            // Both highlight views come from uiModule method groups and need no other services.
            _uiHighlightProvider =
                new ScopedImmediateProvider<UIHighlightView>(uiModule.ProvideUiHightLight);

            _gameObjectHighlightProvider =
                new ScopedImmediateProvider<GameObjectHighlightView>(uiModule.ProvideGameObjectHightLight);

            // The tutorial manager depends on the player and user repositories. The arena service
            // factory is its only consumer in this class.
            _tutorialManager = new ScopedLazyProvider<ITutorialManager>(() => { return applicationModule.ProvideTutorialManager(GetPlayerRepository(), GetUserRepository()); });

            // The version repository is immediate and reads only the rest client, which is
            // assigned above.
            _versionRepositoryProvider =
                new ScopedImmediateProvider<IVersionRepository>(() => { return applicationModule.ProvideVersionRepository(GetRestClient()); });

            // User preferences are built from the localization manager. They feed the question
            // repository, the notification manager, the audio manager and the start-match use
            // case.
            _userPreferencesRepositoryProvider =
                new ScopedLazyProvider<IUserPreferencesRepository>(() => { return applicationModule.ProvideUserPreferencesRepository(GetLocalizationManager()); });

            _notificationManagerProvider =
                new ScopedImmediateProvider<INotificationManager>(() =>
                {
                    return applicationModule.ProvideNotificationManager(GetLocalizationManager(),
                        GetUserPreferencesRepository(), GetAmplitudeEventLogger());
                });

            // The notification initializer receives the same notification manager that
            // GetNotificationManager returns to outside code.
            _notificationInitializerProvider =
                new ScopedLazyProvider<INotificationInitializer>(() =>
                {
                    return applicationModule.ProvideNotificationInitializer(GetLocalizationManager(),
                        GetNotificationManager());
                });

            // The credentials repository is immediate and needs only the rest client. The login
            // platform and user login service both take it.
            _userCredentialsRepositoryProvider =
                new ScopedImmediateProvider<IUserCredentialsRepository>(() =>
                {
                    return applicationModule.ProvideUserCredentialsRepository(GetRestClient());
                });

            _applicationProxy = new ScopedImmediateProvider<ApplicationProxy>(applicationModule.ProvideApplicationProxy);

            // The IAP service is built with no dependencies. The shop service factory consumes it.
            _iapServiceProvider =
                new ScopedImmediateProvider<IIapService>(applicationModule.ProvideIapService);

            _itemGranterServiceProvider =
                new ScopedLazyProvider<IItemGranterService>(() =>
                {
                    return applicationModule.ProvideItemGranterService(GetPlayerRepository()); 
                });

            // The purchase mapper and its coin-reward mapper are built inline from mapperModule
            // inside this factory. No provider field or getter exposes them.
            _shopRepositoryProvider =
                new ScopedImmediateProvider<IShopRepository>(() =>
                {
                    return applicationModule.ProvideShopRepository(GetRestClient(), GetUserRepository(),
                        mapperModule.ProvidePurchaseMapper(mapperModule.ProvideCoinRewardResponseToCoinRewardMapper()));
                });
            
            // The shop service has seven dependencies. Among them are the card collection API and
            // the item granter, which in turn holds the player repository.
            _shopServiceProvider =
                new ScopedLazyProvider<IShopService>(() =>
                {
                    return applicationModule.ProvideShopService(GetIapService(), GetShopRepository(), GetPlayerRepository(), GetItemGranterService(), GetPlayerCardCollectionApi(), GetUserRepository(), GetAmplitudeEventLogger());
                });

            // The sound config repository is immediate and needs nothing. It must stay above
            // _audioManager, which reaches it through both sound managers and the sound
            // repository.
            _soundConfigRepository = new ScopedImmediateProvider<ISoundConfigRepository>(audioModule.ProvideSoundConfigRepository);

            _loginPlatform = new ScopedImmediateProvider<ILoginPlatform>(() =>
            {
                return applicationModule.ProvideLoginPlatform(GetUserCredentialsRepository(), GetLoginRepository());
            });

            // AudioManager takes the effects manager before the music manager. Both are
            // ISoundManager, so swapping them compiles but hands each role the other's manager.
            _audioManager = new ScopedImmediateProvider<AudioManager>(() =>
            {
                return applicationModule.ProvideAudioManager(GetUserPreferencesRepository(),
                    GetSoundFxManager(), GetMusicManager());
            });

            // The UI camera is built with no dependencies.
            _uiCameraProvider = new ScopedImmediateProvider<Camera>(applicationModule.ProvideUiCamera);

            // The game info repository is built from the application proxy that
            // GetApplicationProxy returns.
            _gameInfoRepositoryProvider =
                new ScopedLazyProvider<IGameInfoRepository>(() => { return applicationModule.ProvideGameInfoRepository(GetApplicationProxy()); });

            _arenaConfigRepositoryProvider =
                new ScopedLazyProvider<IArenaConfigRepository>(() =>
                {
                    return applicationModule.ProvideArenaConfigRepository(GetABTestingTagRepository());
                });

            // The upgrade-card use case also takes the mission events tracker, so card upgrades
            // reach the same tracker used by the mission services.
            _upgradeCardUseCaseProvider = new ScopedLazyProvider<IUpgradeCardUseCase>(() =>
            {
                return applicationModule.ProviderUpgradeCardUseCase(GetUserRepository(),
                    GetPlayerRepository(), 
                    GetPlayerCardCollectionApi(), 
                    GetAmplitudeEventLogger(), 
                    GetPlayerCardCollectionRepository(),
                    GetCardDefinitionRepository(),
                    GetCardLevelUpDefinitionRepository(),
                    GetMissionEventsTracker());
            });

            // The user card collection use case gets both card domain services: the level-up one
            // directly and the player-card one through a private getter.
            _getUserCardCollectionUseCaseProvider = new ScopedLazyProvider<IGetUserCardCollectionUseCase>(() =>
            {
                return applicationModule.ProviderGetUserCardCollectionUseCase(GetPlayerCardCollectionRepository(),
                    GetCardDefinitionRepository(), 
                    GetCardLevelUpDefinitionRepository(),
                    GetCardLevelUpDomainService(), 
                    GetPlayerCardDomainService());
            });

            // The player progress use case reads only the player repository.
            _getPlayerProgressUseCaseProvider = new ScopedLazyProvider<IGetPlayerProgressUseCase>(
                () =>
                {
                    return applicationModule.ProvideGetPlayerProgressUseCase(GetPlayerRepository());
                });

            // The player card domain service is built on the card level-up domain service. The
            // card definitions and level-up definitions are passed both to it and to that inner
            // service.
            _playerCardDomainServiceProvider =
                new ScopedLazyProvider<IPlayerCardDomainService>(() =>
                {
                    return applicationModule.ProvideCardDomainService(GetPlayerRepository(),
                        GetCardLevelUpDomainService(), GetCardLevelUpDefinitionRepository(),
                        GetCardDefinitionRepository());
                });

            // The card level-up domain service combines card definitions with level-up
            // definitions.
            _getCardLevelUpDomainService =
                new ScopedLazyProvider<ICardLevelUpDomainService>(() =>
                {
                    return applicationModule.ProvideCardLevelUpDomainService(GetCardDefinitionRepository(),
                        GetCardLevelUpDefinitionRepository());
                });

            // This is one of the only two services built by serviceModule. The arena service ties
            // the arena repository, the player repository and the tutorial manager together for
            // the deck use cases.
            _arenaServiceProvider = new ScopedLazyProvider<IArenaService>(() =>
            {
                return serviceModule.ProvideArenaService(GetArenaRepository(), GetPlayerRepository(), GetTutorialManager());
            });

            // The card collection repository is built with no dependencies. The card collection
            // API, upgrade-card, user-card-collection and end-match factories share it.
            _cardCollectionProvider =
                new ScopedLazyProvider<IPlayerCardCollectionRepository>(
                    applicationModule.ProvideCardCollectionRepository);

            // Unit level stats reach callers both directly and through this use case. The
            // simulation-unit use case also reads the same repository.
            _getUnitLevelStatsUseCaseProvider =
                new ScopedLazyProvider<IGetUnitLevelStatsUseCase>(
                    () =>
                    {
                        return applicationModule.ProvideGetUnitLevelStatsUseCase(GetUnitLevelStatsRepository());
                    });

            // The deck repository is built with no dependencies. The deck use cases, the card
            // collection API and the end-match use case all take it.
            _deckRepositoryProvider = new ScopedLazyProvider<IPlayerDeckRepository>(
                applicationModule.ProvideDeckRepository);

            // Both collection mappers come from applicationModule. The card collection API is
            // their only consumer.
            _cardCollectionToDeckMapperProvider =
                new ScopedLazyProvider<PlayerCardResponseToDeckMapper>(
                    applicationModule.ProvideCollectionToDeckMapper);

            _cardCollectionToCardCollectionMapper =
                new ScopedLazyProvider<PlayerCardResponseToCardCollectionMapper>(
                    applicationModule.ProvideCollectionToCardCollectionMapper);

            _getSimulationUnitUseCaseProvider =
                new ScopedLazyProvider<IGetSimulationUnitUseCase>(() =>
                {
                    return applicationModule.ProvideGetSimulationUnitUseCase(GetCardDefinitionRepository(),
                        GetUnitLevelStatsRepository());
                });

            // The user login service reads the login platform, so asking for it also reaches the
            // credentials and login repositories.
            _userLoginServiceProvider = new ScopedLazyProvider<IUserLoginService>(() =>
            {
                return serviceModule.ProvideUserLoginService(GetLoginPlatform(), GetAmplitudeEventLogger(),
                    GetUserRepository(), GetUserCredentialsRepository(), GetABTestingTagRepository());
            });

            _abTestingTagRepositoryProvider =
                new ScopedLazyProvider<IABTestingTagRepository>(applicationModule.ProvideABTestingTagRepository);

            _unitlevelStatsRepositoryProvider =
                new ScopedLazyProvider<IUnitLevelStatsRepository>(
                    applicationModule.ProvideUnitLevelStatsRepository);

            // The coin-modifying use case is shared by the mission use cases, the reward granter
            // and the social event use cases.
            _modifyCoinsUseCaseProvider = new ScopedLazyProvider<ModifyCoinsUseCase>(() =>
            {
                return applicationModule.ProvideModifyCoinsUseCase(GetRestClient(),
                    GetUserRepository(),
                    GetPlayerRepository(), 
                    GetAmplitudeEventLogger());
            });

            // The unlock-card repository is built with no arguments.
            _unlockCardRepositoryProvider = new ScopedLazyProvider<IUnlockCardRepository>(() =>
            {
                return applicationModule.ProvideUnlockCardRepository();
            });

            // Energy depends on the active boost domain service, which in turn reads the active
            // boost repository and the time provider.
            _playerEnergyRepositoryProvider = new ScopedLazyProvider<PlayerEnergyRepository>(() =>
            {
                return applicationModule.ProvidePlayerEnergyRepository(GetActiveBoostDomainService());
            });

            // The reward repository is immediate and needs nothing. It feeds only the daily reward
            // service factory.
            _rewardRepositoryProvider =
                new ScopedImmediateProvider<IRewardRepository>(applicationModule.ProvideRewardRepository);

            // The world configuration combines the world definition repository with the
            // selected-level repository. The world definition repository already reads the
            // selected-level repository as well.
            _worldConfigurationRepositoryProvider = new ScopedLazyProvider<IWorldConfigurationRepository>(() =>
            {
                return applicationModule.ProvideWorldConfigurationRepository(GetWorldDefinitionRepository(),
                    GetSelectedLevelRepository());
            });

            // Current-world lookup goes through the world configuration repository, which makes it
            // the last link of the world chain.
            _getCurrentWorldUseCaseProvider = new ScopedLazyProvider<GetCurrentWorldUseCase>(() =>
            {
                return applicationModule.ProvideGetCurrentWorldUseCase(GetWorldConfigurationRepository());
            });

            _gameControllerProvider =
                new ScopedLazyProvider<GameController>(applicationModule.ProvideGameController);

            // The start-match use case and the end-match use case below both take
            // GetMatchRepository. That lets the match recorded at start be read at end.
            _startMatchUseCaseProvider =
                new ScopedLazyProvider<IStartMatchUseCase>(() =>
                {
                    return applicationModule.ProvideStartMatchUseCase(GetRestClient(), GetUserRepository(),
                        GetUserPreferencesRepository(), GetSelectedLevelRepository(), GetMatchRepository(), GetQuestionRepository());
                });

            // Match results pass through the player model mapper and the roster mapper. Deck and
            // card collection repositories are also handed to this use case.
            _endMatchUseCaseProvider =
                new ScopedLazyProvider<EndMatchUseCase>(() =>
                {
                    return applicationModule.ProvideEndMatchUseCase(GetRestClient(), GetPlayerModelMapper(),
                        GetUserRepository(), GetPlayerRosterMapper(), GetPlayerRepository(), GetDeckRepository(), GetPlayerCardCollectionRepository(),
                        GetMatchRepository());
                });

            // The safe-area provider is built with no dependencies.
            _safeAreaProviderProvider = new ScopedLazyProvider<ISafeAreaProvider>(
                applicationModule.ProvideSafeAreaProvider);

            _purchaseEnergyUseCaseProvider =
                new ScopedLazyProvider<PurchaseEnergyUseCase>(() =>
                {
                    return applicationModule.ProvidePurchaseEnergyUseCase(GetRestClient(), GetUserRepository(),
                        GetPlayerRepository(), GetAmplitudeEventLogger());
                });

            // Reward progress is stored through the player prefs store and the game settings
            // repository.
            _rewardProgressRepository =
                new ScopedLazyProvider<IRewardProgressRepository>
                    (() =>
                    {
                        return applicationModule.ProvideRewardProgressRepository(GetPlayerPrefs(), GetGameSettingsRepository());
                    });

            _currentMissionRepositoryProvider =
                new ScopedLazyProvider<ICurrentMissionRepository>
                    (() =>
                    {
                        // The module method's doubled name,
                        // ProvideProvideCurrentMissionRepository, is called as it stands.
                        return applicationModule.ProvideProvideCurrentMissionRepository(GetPlayerPrefs());
                    });

            // The mission events tracker is built on the player prefs store. It is shared by the
            // upgrade-card use case, the mission use cases and the mission service.
            _missionEventsTrackerProvider =
                new ScopedLazyProvider<MissionEventsTracker>(() =>
                {
                    return applicationModule.ProvideMissionEventsTracker(GetPlayerPrefs());
                });

            // The mission time service combines the game settings, the time provider and the
            // last-mission repository.
            _missionTimeServiceProvider =
                new ScopedLazyProvider<MissionTimeService>
                    (() =>
                    {
                        return applicationModule.ProvideMissionTimeService(GetGameSettingsRepository(),
                            GetTimeProvider(), GetLastMissionRepository());
                    });

            _lastMissionStartTimeRepositoryProvider =
                new ScopedLazyProvider<ILastMissionRepository>
                    (() =>
                    {
                        return applicationModule.ProvideLastMissionStartTimeRepository(GetPlayerPrefs());
                    });

            _timeProviderProvider = new ScopedLazyProvider<ITimeProvider>(applicationModule.ProvideTimeProvider);

            // Mission use cases gather nine dependencies, among them the coin use case, the
            // selected-level repository and the event logger. The mission time service and events
            // tracker they receive are the same ones the mission service and notifications use.
            _missionUseCasesProvider =
                new ScopedLazyProvider<Mission.Domain.UseCases.MissionUseCases>(() =>
                {
                    return applicationModule.ProvideMissionUseCases(GetMissionTimeService(),
                        GetCurrentMissionRepository(), GetMissionEventsTracker(), GetMissionRepository(), 
                        GetLastMissionRepository(), GetModifyCoinsUseCase(), 
                        GetSelectedLevelRepository(), GetGameSettingsRepository(), 
                        GetAmplitudeEventLogger());
                });

            _missionRepositoryProvider =
                new ScopedLazyProvider<IMissionRepository>(applicationModule.ProvideMissionRepository);

            _missionAssetsRepositoryProvider =
                new ScopedLazyProvider<IMissionAssetsRepository>(applicationModule.ProvideMissionAssetsRepository);

            // The player prefs store is built with no dependencies. It is the storage shared by
            // every player-prefs-backed repository in this constructor.
            _playerPrefsProvider =
                new ScopedLazyProvider<Domain.Repository.IPlayerPrefs>(applicationModule.ProvidePlayerPrefs);

            // The mission service joins the current-mission repository, the mission and asset
            // repositories, and the events tracker.
            _missionServiceProvider =
                new ScopedLazyProvider<IMissionService>(() =>
                {
                    return applicationModule.ProvideMissionService(GetCurrentMissionRepository(), 
                        GetMissionRepository(), GetMissionAssetsRepository(), GetMissionEventsTracker());
                });

            // Mission notifications take the same mission time service as the mission use cases.
            // They also take the notification manager shared with the initializer.
            _missionNotificationServiceProvider =
                new ScopedLazyProvider<Mission.Service.IMissionNotificationService>(() =>
                {
                    return applicationModule.ProvideMissionNotificationService(GetMissionTimeService(),
                        GetNotificationManager(), 
                        GetLocalizationManager(),
                        GetUserRepository());
                });

            // Social event notifications read the social event use cases, the progress repository
            // and the time provider, besides the notification and localization managers.
            _socialEventNotificationServiceProvider =
                new ScopedLazyProvider<ISocialEventNotificationService>(() =>
                {
                    return applicationModule.ProvideSocialEventNotificationService(
                        GetSocialEventUseCases(),
                        GetNotificationManager(), 
                        GetLocalizationManager(), 
                        GetSocialEventProgressRepository(), 
                        GetTimeProvider());
                });

            // Activating a boost needs the active boost repository, the boost definitions, the
            // time provider and the active boost domain service. The domain service itself wraps
            // that same repository and time provider.
            _activateBoostActionProvider =
                new ScopedLazyProvider<IActivateBoostAction>(() =>
                {
                    return applicationModule.ProvideActivateBoostActionProvider(GetActiveBoostRepository(), GetBoostDefinitionRepository(), GetTimeProvider(), GetActiveBoostDomainService());
                });
            
            // The active boost domain service is shared by the boost action and the player energy
            // repository.
            _getActiveBoostDomainServiceProvider =
                new ScopedLazyProvider<GetActiveBoostDomainService>(() =>
                {
                    return applicationModule.ProvideGetActiveBoostDomainService(GetActiveBoostRepository(), GetTimeProvider());
                });

            // Active boosts are stored through the player prefs store.
            _activeBoostRepositoryProvider =
                new ScopedLazyProvider<IActiveBoostRepository>(
                    () =>
                    {
                       return applicationModule.ProvideActiveBoostRepository(GetPlayerPrefs());
                    });

            _boostDefinitionRepositoryProvider =
                new ScopedLazyProvider<IBoostDefinitionRepository>(applicationModule.ProvideBoostDefinitionRepository);

            // The reward granter combines the boost action with the coin use case. The daily
            // reward service is its only consumer here.
            _rewardGranterProvider =
                new ScopedLazyProvider<RewardGranter>(() =>
                {
                    return applicationModule.ProvideRewardGranter(GetActivateBoostAction(),
                        GetModifyCoinsUseCase());
                });

            // The daily reward service reads the reward definitions, the reward progress and the
            // reward granter.
            _dailyRewardServiceProvider =
                new ScopedLazyProvider<IDailyRewardService>(() =>
                {
                    return applicationModule.ProvideDailyRewardService(GetRewardRepository(), GetRewardProgressRepository(), GetRewardGranter());
                });

            // The social event use cases take eight dependencies. The random source and game
            // settings passed here are also passed to the team-progresses service they receive.
            _socialEventUseCasesProvider = new ScopedLazyProvider<SocialEventUseCases>(() =>
            {
                return applicationModule.ProvideSocialEventUseCases(
                    GetSocialEventProgressRepository(),
                    GetTimeProvider(),
                    GetRandom(), GetGameSettingsRepository(),
                    GetTeamProgressesDomainService(), GetAmplitudeEventLogger(),
                    GetModifyCoinsUseCase(),
                    GetSelectedLevelRepository());
            });

            // Social event progress is stored through the player prefs store. The use cases and
            // the notification service share it.
            _socialEventProgressRepositoryProvider =
                new ScopedLazyProvider<ISocialEventProgressRepository>(() =>
                {
                    return applicationModule.ProvideSocialEventProgressRepository(GetPlayerPrefs());
                });

            // The team-progresses service uses the same random source provider as the social event
            // use cases.
            _getTeamProgressesDomainServiceProvider =
                new ScopedLazyProvider<IGetTeamProgressesDomainService>(() =>
                {
                    return applicationModule.ProvideGetTeamProgressesDomainService(GetRandom(),
                        GetGameSettingsRepository());
                });

            // This is the match repository shared by the start-match and end-match use cases. It
            // is immediate and needs nothing.
            _matchRepositoryProvider =
                new ScopedImmediateProvider<Domain.Repository.ILastStartedMatchRepository>(applicationModule.ProvideMatchRepository);

            // The random source is built with no dependencies and is read only through the private
            // GetRandom.
            _getRandomProvider =
                new ScopedLazyProvider<IRandom>(applicationModule.ProvideRandom);

            // The gameplay logger wraps the event logger that most other services also receive.
            _gameplayLoggerProvider =
                new ScopedLazyProvider<IGameplayLogger>
                    (() =>
                    {
                        return applicationModule.ProvideGameplayLogger(GetAmplitudeEventLogger());
                    });
        }

        /// <summary>
        /// This private mapper getter is called only by the login repository factory.
        /// </summary>
        private ILevelDefinitionMapper GetLevelDefinitionMapper()
        {
            return _levelDefinitionMapperProvider.Provide();
        }

        private WorldDefinitionMapper GetWorldDefinitionMapper()
        {
            return _worldDefinitionMapperProvider.Provide();
        }

        /// <summary>
        /// This mapper getter and the deck mapper getter below are called only by the card
        /// collection API factory.
        /// </summary>
        private PlayerCardResponseToCardCollectionMapper GetCardCollectionToCardCollectionMapper()
        {
            return _cardCollectionToCardCollectionMapper.Provide();
        }

        private PlayerCardResponseToDeckMapper GetCardCollectionToDeckMapper()
        {
            return _cardCollectionToDeckMapperProvider.Provide();
        }

        /// <summary>
        /// The deck repository is the same provider's result that the deck use cases, the card
        /// collection API and the end-match use case receive.
        /// </summary>
        public IPlayerDeckRepository GetDeckRepository()
        {
            return _deckRepositoryProvider.Provide();
        }

        public IUnitLevelStatsRepository GetUnitLevelStatsRepository()
        {
            return _unitlevelStatsRepositoryProvider.Provide();
        }

        public IStartMatchUseCase GetStartMatchUseCase()
        {
            return _startMatchUseCaseProvider.Provide();
        }

        public EndMatchUseCase GetEndMatchUseCase()
        {
            return _endMatchUseCaseProvider.Provide();
        }

        public MissionTimeService GetMissionTimeService()
        {
            return _missionTimeServiceProvider.Provide();
        }

        public ILastMissionRepository GetLastMissionRepository()
        {
            return _lastMissionStartTimeRepositoryProvider.Provide();
        }

        public ITimeProvider GetTimeProvider()
        {
            return _timeProviderProvider.Provide();
        }

        public Mission.Domain.UseCases.MissionUseCases GetMissionUseCases()
        {
            return _missionUseCasesProvider.Provide();
        }

        public IMissionService GetMissionService()
        {
            return _missionServiceProvider.Provide();
        }

        public IDailyRewardService GetDailyRewardService()
        {
            return _dailyRewardServiceProvider.Provide();
        }
        
        public ICurrentMissionRepository GetCurrentMissionRepository()
        {
            return _currentMissionRepositoryProvider.Provide();
        }

        public MissionEventsTracker GetMissionEventsTracker()
        {
            return _missionEventsTrackerProvider.Provide();
        }

        public IItemGranterService GetItemGranterService()
        {
            return _itemGranterServiceProvider.Provide();
        }

        public IShopRepository GetShopRepository()
        {
            return _shopRepositoryProvider.Provide();
        }

        public ILocalizationManager GetLocalizationManager()
        {
            return _localizationManagerProvider.Provide();
        }

        public IGameInfoRepository GetGameInfoRepository()
        {
            return _gameInfoRepositoryProvider.Provide();
        }

        public Camera GetUiCamera()
        {
            return _uiCameraProvider.Provide();
        }

        public ILoginRepository GetLoginRepository()
        {
            return _loginProvider.Provide();
        }

        public IPoolRepository<GameObject> GetPoolRepository()
        {
            return _poolRepositoryProvider.Provide();
        }

        public ISpawnStrategyRepository GetSpawnStrategyRepository()
        {
            return _spawnStrategyRepositoryProvider.Provide();
        }

        public IQuestionRepository GetQuestionRepository()
        {
            return _questionRepositoryProvider.Provide();
        }

        public IEntityFactory GetEntityFactory()
        {
            return _entityFactoryProvider.Provide();
        }

        /// <summary>
        /// GetRestClient is the entry point to every network-backed service here. Its factory
        /// reaches both request dispatchers.
        /// </summary>
        public ITurboRestClient GetRestClient()
        {
            return _turboRestClientProvider.Provide();
        }

        public IArenaService GetArenaService()
        {
            return _arenaServiceProvider.Provide();
        }

        private ApplicationContext GetApplicationContext()
        {
            return _applicationContextProvider.Provide();
        }

        private QuestionMapper GetQuestionMapper()
        {
            return _questionMapperProvider.Provide();
        }

        public Contexts GetContexts()
        {
            return _contextsProvider.Provide();
        }

        /// <summary>
        /// The user repository is returned through the same provider used by the factories that
        /// take it.
        /// </summary>
        public IUserRepository GetUserRepository()
        {
            return _userProvider.Provide();
        }

        public IGameSettingsRepository GetGameSettingsRepository()
        {
            return _settingProvider.Provide();
        }

        public Canvas GetCanvas()
        {
            return _canvasProvider.Provide();
        }

        public IUiManager GetUIManager()
        {
            return _uiManagerProvider.Provide();
        }

        public IPlayerCardCollectionApi GetPlayerCardCollectionApi()
        {
            return _playerCardCollectionApi.Provide();
        }

        /// <summary>
        /// The player repository is one of the most widely shared services. The tutorial manager,
        /// arena service, card services, shop, item granter, coin, energy and match use cases all
        /// take it.
        /// </summary>
        public IPlayerRepository GetPlayerRepository()
        {
            return _playerProvider.Provide();
        }

        /// <summary>
        /// The getter's name mentions Amplitude. Its provider is built from
        /// ProvideAmplitudeEventLogger.
        /// </summary>
        public IEventLogger GetAmplitudeEventLogger()
        {
            return _eventLoggerProvider.Provide();
        }

        public IArenaRepository GetArenaRepository()
        {
            return _arenaProvider.Provide();
        }

        /// <summary>
        /// The getter is spelled GetDeplyStrategyResolver. Callers must use that name.
        /// </summary>
        public IDeployStrategyResolver GetDeplyStrategyResolver()
        {
            return _deployStrategyResolver.Provide();
        }

        public IDebugRepository GetDebugRepository()
        {
            return _debugProvider.Provide();
        }

        private DeckToUpdateDeckRequestMapper GetDeckToUpdateDeckRequestMapper()
        {
            return _deckToUpdateDeckRequestMapperProvider.Provide();
        }

        private PlayerModelMapper GetPlayerModelMapper()
        {
            return _playerModelMapperProvider.Provide();
        }

        private UpdateRatingModelToRatingUpdateResultMapper GetUpdateRatingModelToRatingUpdateResultMapper()
        {
            return _updateRatingModelToRatingUpdateResultMapperProvider.Provide();
        }

        public ICardLevelUpDefinitionRepository GetCardLevelUpDefinitionRepository()
        {
            return _cardUpgradeDefinitionRepositoryProvider.Provide();
        }

        /// <summary>
        /// This getter does not use a provider. Each call builds a new UserMapper, so the login and
        /// user repositories never share one.
        /// </summary>
        public UserMapper GetUserMapper()
        {
            return new UserMapper();
        }

        /// <summary>
        /// The effects manager is the first of the two ISoundManager arguments handed to
        /// AudioManager.
        /// </summary>
        public ISoundManager GetSoundFxManager()
        {
            return _soundFxManagerProvider.Provide();
        }

        /// <summary>
        /// The music manager is the second ISoundManager argument to AudioManager.
        /// </summary>
        public ISoundManager GetMusicManager()
        {
            return _musicManagerProvider.Provide();
        }

        public UIHighlightView GetUIHighlightView()
        {
            return _uiHighlightProvider.Provide();
        }

        public GameObjectHighlightView GetGameObjectHighlightView()
        {
            return _gameObjectHighlightProvider.Provide();
        }

        public ITutorialManager GetTutorialManager()
        {
            return _tutorialManager.Provide();
        }

        public IVersionRepository GetVersionRepository()
        {
            return _versionRepositoryProvider.Provide();
        }

        public ISoundRepository GetSoundRepository()
        {
            return _soundRepositoryProvider.Provide();
        }

        /// <summary>
        /// The notification manager is the same provider's result used by the initializer and by
        /// both notification services.
        /// </summary>
        public INotificationManager GetNotificationManager()
        {
            return _notificationManagerProvider.Provide();
        }

        public INotificationInitializer GetNotificationInitializer()
        {
            return _notificationInitializerProvider.Provide();
        }

        public IIapService GetIapService()
        {
            return _iapServiceProvider.Provide();
        }

        public IShopService GetShopService()
        {
            return _shopServiceProvider.Provide();
        }

        public IUserPreferencesRepository GetUserPreferencesRepository()
        {
            return _userPreferencesRepositoryProvider.Provide();
        }

        public ISoundConfigRepository GetSoundConfigRepository()
        {
            return _soundConfigRepository.Provide();
        }

        public IUserCredentialsRepository GetUserCredentialsRepository()
        {
            return _userCredentialsRepositoryProvider.Provide();
        }

        public ApplicationProxy GetApplicationProxy()
        {
            return _applicationProxy.Provide();
        }

        public ILoginPlatform GetLoginPlatform()
        {
            return _loginPlatform.Provide();
        }

        public IArenaConfigRepository GetArenaConfigRepository()
        {
            return _arenaConfigRepositoryProvider.Provide();
        }

        public IUserLoginService GetUserLoginService()
        {
            return _userLoginServiceProvider.Provide();
        }

        public ICardDefinitionRepository GetCardDefinitionRepository()
        {
            return _cardRepositoryProvider.Provide();
        }

        /// <summary>
        /// This dispatcher getter is private and called only by the rest client factory, as its
        /// first argument.
        /// </summary>
        private IRequestDispatcher GetRequestDispatcher()
        {
            return _requestDispatcherProvider.Provide();
        }
        
        /// <summary>
        /// This dispatcher getter is private and called only by the rest client factory, as its
        /// second argument.
        /// </summary>
        private IRequestDispatcher GetNonTimeoutRequestDispatcher()
        {
            return _nonTimeoutRequestDispatcherProvider.Provide();
        }

        private ISoundLoader GetSoundLoader()
        {
            return _soundLoaderProvider.Provide();
        }

        public IDeckUseCases GetDeckUseCases()
        {
            return _deckUseCasesProvider.Provide();
        }

        public IUpgradeCardUseCase GetUpgradeCardUseCase()
        {
            return _upgradeCardUseCaseProvider.Provide();
        }

        public IGetUserCardCollectionUseCase GetUserCardCollectionUseCase()
        {
            return _getUserCardCollectionUseCaseProvider.Provide();
        }

        public IGetPlayerProgressUseCase GetPlayerProgressUseCase()
        {
            return _getPlayerProgressUseCaseProvider.Provide();
        }

        public IPlayerCardCollectionRepository GetPlayerCardCollectionRepository()
        {
            return _cardCollectionProvider.Provide();
        }

        public IGetUnitLevelStatsUseCase GetUnitLevelStatsUseCase()
        {
            return _getUnitLevelStatsUseCaseProvider.Provide();
        }

        public IGetSimulationUnitUseCase GetSimulationUnitUseCase()
        {
            return _getSimulationUnitUseCaseProvider.Provide();
        }

        private IPlayerCardDomainService GetPlayerCardDomainService()
        {
            return _playerCardDomainServiceProvider.Provide();
        }

        private ICardLevelUpDomainService GetCardLevelUpDomainService()
        {
            return _getCardLevelUpDomainService.Provide();
        }

        public IABTestingTagRepository GetABTestingTagRepository()
        {
            return _abTestingTagRepositoryProvider.Provide();
        }

        public IActivateBoostAction GetActivateBoostAction()
        {
            return _activateBoostActionProvider.Provide();
        }

        public GetActiveBoostDomainService GetActiveBoostDomainService()
        {
            return _getActiveBoostDomainServiceProvider.Provide();
        }

        public RewardGranter GetRewardGranter()
        {
            return _rewardGranterProvider.Provide();
        }

        public IActiveBoostRepository GetActiveBoostRepository()
        {
            return _activeBoostRepositoryProvider.Provide();
        }

        public IBoostDefinitionRepository GetBoostDefinitionRepository()
        {
            return _boostDefinitionRepositoryProvider.Provide();
        }

        /// <summary>
        /// The selected-level repository feeds the world definition and configuration repositories,
        /// questions, match start, missions and social events.
        /// </summary>
        public ISelectedLevelRepository GetSelectedLevelRepository()
        {
            return _selectedLevelRepositoryProvider.Provide();
        }

        public ILevelDefinitionRepository GetLevelDefinitionRepository()
        {
            return _levelDefinitionRepositoryProvider.Provide();
        }

        public IWorldDefinitionRepository GetWorldDefinitionRepository()
        {
            return _worldDefinitionRepositoryProvider.Provide();
        }

        public ModifyCoinsUseCase GetModifyCoinsUseCase()
        {
            return _modifyCoinsUseCaseProvider.Provide();
        }

        public IUnlockCardRepository GetUnlockCardRepository()
        {
            return _unlockCardRepositoryProvider.Provide();
        }

        public PlayerEnergyRepository GetPlayerEnergyRepository()
        {
            return _playerEnergyRepositoryProvider.Provide();
        }
        
        public IRewardRepository GetRewardRepository()
        {
            return _rewardRepositoryProvider.Provide();
        }

        public IWorldConfigurationRepository GetWorldConfigurationRepository()
        {
            return _worldConfigurationRepositoryProvider.Provide();
        }

        /// <summary>
        /// The doubled Get in the name, GetGetCurrentWorldUseCase, is part of the method's name.
        /// </summary>
        public GetCurrentWorldUseCase GetGetCurrentWorldUseCase()
        {
            return _getCurrentWorldUseCaseProvider.Provide();
        }

        public GameController GetGameController()
        {
            return _gameControllerProvider.Provide();
        }

        public ISafeAreaProvider GetSafeAreaProvider()
        {
            return _safeAreaProviderProvider.Provide();
        }

        public PurchaseEnergyUseCase GetPurchaseEnergyUseCase()
        {
            return _purchaseEnergyUseCaseProvider.Provide();
        }

        public IRewardProgressRepository GetRewardProgressRepository()
        {
            return _rewardProgressRepository.Provide();
        }

        /// <summary>
        /// The player prefs store is the single store passed to the six player-prefs-backed
        /// services.
        /// </summary>
        public Domain.Repository.IPlayerPrefs GetPlayerPrefs()
        {
            return _playerPrefsProvider.Provide();
        }

        public SocialEventUseCases GetSocialEventUseCases()
        {
            return _socialEventUseCasesProvider.Provide();
        }

        public IMissionRepository GetMissionRepository()
        {
            return _missionRepositoryProvider.Provide();
        }

        public IMissionAssetsRepository GetMissionAssetsRepository()
        {
            return _missionAssetsRepositoryProvider.Provide();
        }

        /// <summary>
        /// The method is spelled GetMissionNotificationSerivce. Callers must use that spelling.
        /// </summary>
        public Mission.Service.IMissionNotificationService GetMissionNotificationSerivce()
        {
            return _missionNotificationServiceProvider.Provide();
        }

        public ISocialEventNotificationService GetSocialEventNotificationService()
        {
            return _socialEventNotificationServiceProvider.Provide();
        }

        /// <summary>
        /// This private getter serves the roster mapper to the login repository and end-match
        /// factories.
        /// </summary>
        private IMapper<PlayerRosterItemResponse[], PlayerRoster> GetPlayerRosterMapper()
        {
            return _playerRosterMapperProvider.Provide();
        }

        public ISocialEventProgressRepository GetSocialEventProgressRepository()
        {
            return _socialEventProgressRepositoryProvider.Provide();
        }

        public IGameplayLogger GetGameplayLogger()
        {
            return _gameplayLoggerProvider.Provide();
        }

        private IGetTeamProgressesDomainService GetTeamProgressesDomainService()
        {
            return _getTeamProgressesDomainServiceProvider.Provide();
        }
        
        /// <summary>
        /// This private getter gives the start-match and end-match factories the same match
        /// repository provider.
        /// </summary>
        private Domain.Repository.ILastStartedMatchRepository GetMatchRepository()
        {
            return _matchRepositoryProvider.Provide();
        }

        /// <summary>
        /// This private getter gives the social event use cases and the team-progresses service the
        /// same random source provider.
        /// </summary>
        private IRandom GetRandom()
        {
            return _getRandomProvider.Provide();
        }
    }
}
