/*
 * Builds the application's object graph. Each public Provide method constructs one service,
 * repository, use case or mapper from the dependencies passed in as parameters, so the caller
 * decides which instances reach which constructors. Most methods create a new object on every
 * call. The exceptions return objects held by the ApplicationContext given to the constructor, the
 * shared Contexts instance, or one mission repository cached on first use. A few methods also
 * assemble private helpers inline, such as the login mappers, the purchasing configuration and the
 * file-backed storage for preferences and credentials.
 */
using System.Collections.Generic;
using Assets.Scripts.Data;
using Assets.Scripts.Data.Card;
using Assets.Scripts.Data.Client;
using Assets.Scripts.Data.Dao;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Data.Mapper;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Game.Deploy;
using Assets.Scripts.Game.Factory;
using Assets.Scripts.Localization;
using Boost;
using Catalogue.Data;
using Configuration;
using Data;
using Data.Card;
using Data.Dao;
using Data.Mapper;
using Data.Model.Responses;
using Data.Unit.Level;
using Domain.Mapper;
using Domain.Repository;
using Domain.Service;
using Domain.UseCase;
using Garvotor;
using Garvotor.Domain.UseCase;
using Garvotor.Logger;
using Garvotor.Tutorial;
using Game;
using GooglePlayGames.OurUtils;
using Login;
using Mission.Data;
using Mission.Domain;
using Mission.Domain.Service;
using Mission.Domain.UseCases;
using Mission.Service;
using Notification;
using Proxy;
using RandomUtils;
using Reward;
using SocialEvent.Service;
using SocialEvent.UseCases;
using Sound;
using Ui.Screens.Deck.Presenter;
using Ui.Screens.Rewards;
using Ui.Utils.SafeArea;
using UnityEngine.Purchasing;
using Random = System.Random;

namespace Injection.Module
{
    /// <summary>
    /// Beyond the application context and the mission repository cache it keeps no state, so how
    /// long a provided object lives depends on how often the caller invokes its Provide method.
    /// </summary>
    public class ApplicationModule
    {
        /// <summary>
        /// Concatenated directly onto Unity's persistentDataPath, so the leading slash is what
        /// separates directory from file name; for a data path P the preferences file becomes
        /// P/UserPreferences.dat.
        /// </summary>
        private const string UserPreferencesFilePath = "/UserPreferences.dat";
        /// <summary>
        /// A separate file from the preferences one, so credentials and preferences are read and
        /// written by different storage objects.
        /// </summary>
        private const string UserCredentialsFilePath = "/UserCredentials.dat";
        
        /// <summary>
        /// Set once in the constructor and never replaced; the UI camera, game controller and arena
        /// configuration repository are read from it at call time, so they reflect whatever the
        /// context holds when each provider runs.
        /// </summary>
        private readonly ApplicationContext _applicationContext;
        /// <summary>
        /// Null until the first call to ProvideMissionRepository or ProvideMissionAssetsRepository;
        /// afterwards both return this one object, so mission data and mission assets come from the
        /// same instance.
        /// </summary>
        private ScriptableObjectMissionRepository _cachedScriptableObjectMissionRepository;

        /// <summary>
        /// Stores the context without a null check; with a null context, ProvideUiCamera,
        /// ProvideArenaConfigRepository and ProvideGameController throw when they read its members.
        /// </summary>
        public ApplicationModule(ApplicationContext applicationContext)
        {
            _applicationContext = applicationContext;
        }

        /// <summary>
        /// Returns the exact context the module was constructed with, so consumers can depend on
        /// the context itself rather than on values copied from it.
        /// </summary>
        public ApplicationContext ProvideApplicationContext()
        {
            return _applicationContext;
        }

        /// <summary>
        /// Besides the injected collaborators, builds seven mapper objects that no other provider
        /// receives: six go straight into LoginRepository, while the attribute mapper reaches it
        /// only inside the unit level stats mapper. The card definition mapper resolves levels
        /// through the injected level definition repository and the arena mapper resolves cards
        /// through the card definition repository, so those repositories are shared with the rest
        /// of the graph while the mappers are fresh per call.
        /// </summary>
        public ILoginRepository ProvideLoginRepository(ITurboRestClient turboRestClient,
            UserMapper userMapper,
            PlayerModelMapper playerModelMapper,
            ICardDefinitionRepository cardDefinitionRepository,
            ILevelDefinitionRepository levelDefinitionRepository,
            IMapper<PlayerRosterItemResponse[], Domain.Model.PlayerRoster> playerRosterMapper,
            ILevelDefinitionMapper levelDefinitionMapper,
            WorldDefinitionMapper worldDefinitionMapper,
            IWorldDefinitionRepository worldDefinitionRepository)
        {
            var cardDefinitionMapper = new CardDefinitionMapper(levelDefinitionRepository);
            var arenaModelMapper = new ArenaModelMapper(cardDefinitionRepository);
            var cardLevelUpDefinitionResponseMapper = new CardLevelUpDefinitionResponseMapper();
            var characterStatsResponseToUnitLevelStatsResponseMapper = new CharacterStatsResponseToUnitLevelStatsResponseMapper();
            var characterStatsResponseToCardLevelUpDefinitionResponse = new CharacterStatsResponseToCardLevelUpDefinitionResponse();
            // Declared through the IMapper interface because that is the type
            // UnitLevelStatsResponseMapper accepts; it maps catalogue attribute responses to
            // IAttribute values.
            IMapper<Garvotor.Catalogue.Data.AttributeResponse, Garvotor.Catalogue.IAttribute> attributeMapper = new AttributeMapper();
            var unitLevelStatsResponseMapper = new UnitLevelStatsResponseMapper(attributeMapper);
            return new LoginRepository(turboRestClient, userMapper, cardDefinitionMapper, playerModelMapper,
                arenaModelMapper, cardLevelUpDefinitionResponseMapper, unitLevelStatsResponseMapper, playerRosterMapper, characterStatsResponseToUnitLevelStatsResponseMapper,
                characterStatsResponseToCardLevelUpDefinitionResponse, levelDefinitionMapper, levelDefinitionRepository,
                worldDefinitionMapper, worldDefinitionRepository);
        }

        /// <summary>
        /// Both this and the login repository receive a UserMapper, but separate calls get whatever
        /// mapper instance the caller supplies.
        /// </summary>
        public IUserRepository ProvideUserRepository(ITurboRestClient turboRestClient, UserMapper userMapper)
        {
            return new UserRepository(turboRestClient, userMapper);
        }

        public IGameSettingsRepository ProvideSettingRepository()
        {
            return new GameSettingsRepository();
        }

        /// <summary>
        /// Typed to UnityEngine.GameObject, so the pool holds scene objects; every call creates a
        /// distinct pool.
        /// </summary>
        public IPoolRepository<UnityEngine.GameObject> ProvidePoolRepository()
        {
            return new PoolRepository<UnityEngine.GameObject>();
        }

        public ISpawnStrategyRepository ProvideSpawnStrategyRepository()
        {
            return new SpawnStrategyRepository();
        }

        /// <summary>
        /// The selected level repository also goes to the match, mission, social event and world
        /// providers; they share a selected level only when the caller passes them one instance.
        /// </summary>
        public IQuestionRepository ProvideQuestionRepository(ITurboRestClient turboRestClient, QuestionMapper questionMapper, IUserPreferencesRepository userPreferencesRepository, Game.Setup.ISelectedLevelRepository selectedLevelRepository)
        {
            return new QuestionRepository(turboRestClient, questionMapper, userPreferencesRepository, selectedLevelRepository);
        }

        /// <summary>
        /// Combines the REST client with the deck-to-request mapper and two response mappers, one
        /// producing a deck and one producing the card list; the card collection and deck
        /// repositories it receives are also taken by the upgrade, deck and end-match providers.
        /// </summary>
        public IPlayerCardCollectionApi ProvideCardCollectionApi(ITurboRestClient turboRestClient,
            IMapper<Domain.Model.Deck.IDeck, Data.Model.Requests.UpdateDeckRequest> deckToUpdateDeckRequestMapper,
            IPlayerCardCollectionRepository playerCardCollectionRepository,
            Domain.Model.IPlayerDeckRepository playerDeckRepository,
            IMapper<PlayerCardCollectionResponse, Domain.Model.Deck.IDeck> cardCollectionResponseToDeckMapper,
            IMapper<PlayerCardCollectionResponse, List<Domain.Model.Card.CollectionCard>> cardCollectionResponseToCardCollectionMapper)
        {
            return new PlayerCardCollectionRest(turboRestClient, deckToUpdateDeckRequestMapper,
                playerCardCollectionRepository, playerDeckRepository, cardCollectionResponseToDeckMapper,
                cardCollectionResponseToCardCollectionMapper);
        }

        /// <summary>
        /// The factory gets whatever Contexts the caller passes, normally the shared instance from
        /// ProvideContexts.
        /// </summary>
        public IEntityFactory ProvideEntityFactory(Contexts contexts)
        {
            return new EntityFactory(contexts);
        }

        /// <summary>
        /// Returns the static shared instance rather than creating one, so every consumer of this
        /// provider works on the same entity contexts.
        /// </summary>
        public Contexts ProvideContexts()
        {
            return Contexts.sharedInstance;
        }

        public IPlayerRepository ProvidePlayerRepository()
        {
            return new PlayerRepository();
        }

        public IArenaRepository ProvideArenaRepository()
        {
            return new ArenaRepository();
        }

        /// <summary>
        /// Each call builds a separate logger configured with the key below; the many providers
        /// that take IEventLogger use whichever instance the caller hands them.
        /// </summary>
        public IEventLogger ProvideAmplitudeEventLogger()
        {
            const string apiKey = "YOUR_AMPLITUDE_API_KEY";
            return new AmplitudeEventLogger(apiKey);
        }

        /// <summary>
        /// Pairs a unit deploy config factory with a System.Random using its default seed,
        /// independent of the IRandom that ProvideRandom supplies to social events.
        /// </summary>
        public IDeployStrategyResolver ProvideDeployStrategyResolver()
        {
            var deployStrategyFactory = new UnitDeployConfigFactory();
            return new DeployStrategyResolver(new Random(), deployStrategyFactory);
        }

        public IDebugRepository ProvideDebugRepository(
            ITurboRestClient turboRestClient,
            IUserRepository userRepository)
        {
            return new DebugRepository(turboRestClient, userRepository);
        }

        public ICardLevelUpDefinitionRepository ProvideCardLevelUpDefinitionRepository()
        {
            return new CardLevelUpDefinitionRepository();
        }

        /// <summary>
        /// The tutorial manager reads both the local player repository and the user repository, so
        /// it must be created after both are available.
        /// </summary>
        public ITutorialManager ProvideTutorialManager(IPlayerRepository playerRepository,
            IUserRepository userRepository)
        {
            return new TutorialManager(playerRepository, userRepository);
        }

        public IVersionRepository ProvideVersionRepository(ITurboRestClient turboRestClient)
        {
            return new VersionRepository(turboRestClient);
        }

        /// <summary>
        /// Wraps the singleton UTNotifications manager instance, so every NotificationManager built
        /// here drives the same underlying notification system regardless of how many are created.
        /// </summary>
        public INotificationManager ProvideNotificationManager(ILocalizationManager localizationManager,
            IUserPreferencesRepository userPreferencesRepository, IEventLogger eventLogger)
        {
            return new NotificationManager(UTNotifications.Manager.Instance, localizationManager, userPreferencesRepository, eventLogger);
        }

        /// <summary>
        /// Takes the notification manager as a dependency, so ProvideNotificationManager has to be
        /// resolvable before this initializer.
        /// </summary>
        public INotificationInitializer ProvideNotificationInitializer(ILocalizationManager localizationManager, INotificationManager notificationManager)
        {
            return new NotificationInitializer(localizationManager, notificationManager);
        }

        /// <summary>
        /// Configures Unity purchasing with the standard purchasing module and registers four
        /// products, all consumable, which Unity IAP allows to be bought repeatedly. Products are
        /// known to the service only through this builder, so adding one means another AddProduct
        /// call before IapService receives it.
        /// </summary>
        public IIapService ProvideIapService()
        {
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            builder.AddProduct("com.garvotor.heroes.bunchofcoins", ProductType.Consumable);
            builder.AddProduct("com.garvotor.heroes.bagofcoins", ProductType.Consumable);
            builder.AddProduct("com.garvotor.heroes.chestofcoins", ProductType.Consumable);
            builder.AddProduct("com.garvotor.heroes.aureusbox", ProductType.Consumable);
            
            return new IapService(builder);
        }

        /// <summary>
        /// ShopService receives the IAP service for platform purchases, the shop repository, the
        /// player repository, the item granter built by ProvideItemGranterService and the event
        /// logger.
        /// </summary>
        public Domain.Service.IShopService ProvideShopService(IIapService iapService,
            IShopRepository shopRepository,
            IPlayerRepository playerRepository,
            IItemGranterService itemGranterService,
            IPlayerCardCollectionApi playerCardCollectionApi,
            IUserRepository userRepository,
            IEventLogger eventLogger)
        {
            return new ShopService(iapService, shopRepository, playerRepository, itemGranterService, eventLogger);
        }

        /// <summary>
        /// Receives the mapper from PurchaseResponse to the domain PurchaseResult alongside the
        /// REST client and user repository.
        /// </summary>
        public IShopRepository ProvideShopRepository(ITurboRestClient turboRestClient, IUserRepository userRepository, IMapper<PurchaseResponse, Domain.Model.Shop.PurchaseResult> mapper)
        {
            return new ShopRepository(turboRestClient, userRepository, mapper);
        }

        /// <summary>
        /// Backs preferences with a binary file under the persistent data path. Each call creates
        /// its own storage object for the same file, so repositories from separate calls would read
        /// and write that file independently.
        /// </summary>
        public IUserPreferencesRepository ProvideUserPreferencesRepository(ILocalizationManager localizationManager)
        {
            IStorageDao<UserPreferencesResponse> storageDao =
                new BinaryStorageDao<UserPreferencesResponse>(UnityEngine.Application.persistentDataPath + UserPreferencesFilePath);
            return new UserPreferencesRepository(storageDao, localizationManager);
        }

        /// <summary>
        /// Same file-backed pattern as preferences but with its own file, and the repository also
        /// receives the REST client.
        /// </summary>
        public IUserCredentialsRepository ProvideUserCredentialsRepository(ITurboRestClient turboRestClient)
        {
            IStorageDao<UserCredentials> storageDao =
                new BinaryStorageDao<UserCredentials>(UnityEngine.Application.persistentDataPath + UserCredentialsFilePath);
            return new UserCredentialsRepository(storageDao, turboRestClient);
        }

        public ApplicationProxy ProvideApplicationProxy()
        {
            return new ApplicationProxy();
        }

        public IItemGranterService ProvideItemGranterService(IPlayerRepository playerRepository)
        {
            return new DefaultItemGranterService(playerRepository);
        }

        /// <summary>
        /// Picks the login implementation on every call from the Google Play Games
        /// PlatformUtils.Supported flag: when true an AndroidLogin is returned, otherwise
        /// UnityLogin. Both receive the same credentials and login repositories, and the chosen
        /// branch is written to the debug log.
        /// </summary>
        public ILoginPlatform ProvideLoginPlatform(IUserCredentialsRepository userCredentialsRepository, ILoginRepository loginRepository)
        {
            if (PlatformUtils.Supported)
            {
                DLog.Info("ANDROID login platform");
                return new AndroidLogin(userCredentialsRepository, loginRepository);
            }
            DLog.Info("Google play games is not supported, Using unity login platform");
            return new UnityLogin(userCredentialsRepository, loginRepository);
        }

        /// <summary>
        /// The two sound managers share a type, so only argument position tells them apart: effects
        /// first, music second, as AudioManager receives them.
        /// </summary>
        public AudioManager ProvideAudioManager(
            IUserPreferencesRepository userPreferencesRepository, 
            ISoundManager soundFxManager, 
            ISoundManager musicManager)
        {
            return new AudioManager(userPreferencesRepository, soundFxManager, musicManager);
        }

        /// <summary>
        /// Read from the context at call time rather than cached, so it returns whatever camera the
        /// context holds at that moment.
        /// </summary>
        public UnityEngine.Camera ProvideUiCamera()
        {
            return _applicationContext.UiCamera;
        }

        /// <summary>
        /// Creates a new SystemInfoProxy for every repository and pairs it with the injected
        /// application proxy.
        /// </summary>
        public IGameInfoRepository ProvideGameInfoRepository(IApplication applicationProxy)
        {
            return new GameInfoRepository(new SystemInfoProxy(), applicationProxy);
        }

        /// <summary>
        /// Wraps the arena configuration repository held by the application context in an
        /// ArenaConfigProxy.
        /// </summary>
        public IArenaConfigRepository ProvideArenaConfigRepository(IABTestingTagRepository abTestingTagRepository)
        {
            return new ArenaConfigProxy(_applicationContext.ArenaConfigurationRepository);
        }

        public ICardDefinitionRepository ProvideCardDefinitionRepository()
        {
            return new CardDefinitionRepository();
        }

        /// <summary>
        /// Needs the card collection use case from ProviderGetUserCardCollectionUseCase, so that
        /// provider and its domain-service chain must be resolved first.
        /// </summary>
        public IDeckUseCases ProvideDeckUseCases(
            ICardDefinitionRepository cardDefinitionRepository,
            IPlayerCardCollectionApi playerCardCollectionApi,
            IArenaRepository arenaRepository,
            IUserRepository userRepository,
            IArenaConfigRepository arenaConfigRepository,
            ILocalizationManager localizationManager,
            Domain.Service.IArenaService arenaService,
            Domain.Model.IPlayerDeckRepository playerDeckRepository,
            IGetUserCardCollectionUseCase getUserCardCollectionUseCase)
        {
            return new DeckUseCases(cardDefinitionRepository, playerCardCollectionApi, arenaRepository,
                userRepository, arenaConfigRepository, localizationManager, arenaService, playerDeckRepository, getUserCardCollectionUseCase);
        }

        /// <summary>
        /// Takes the concrete MissionEventsTracker; since ProvideMissionEventsTracker builds a new
        /// tracker per call over player prefs, upgrades and missions share tracker state only if
        /// the caller passes one instance.
        /// </summary>
        public IUpgradeCardUseCase ProviderUpgradeCardUseCase(IUserRepository userRepository,
            IPlayerRepository playerRepository,
            IPlayerCardCollectionApi playerCardCollectionApi,
            IEventLogger eventLogger,
            Domain.Repository.IPlayerCardCollectionRepository playerCardCollectionRepository,
            ICardDefinitionRepository cardDefinitionRepository,
            ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository,
            MissionEventsTracker missionEventsTracker)
        {
            return new UpgradeCardUseCase(userRepository, playerRepository, playerCardCollectionApi, eventLogger, playerCardCollectionRepository,
                cardDefinitionRepository, cardLevelUpDefinitionRepository, missionEventsTracker);
        }

        /// <summary>
        /// Depends on both card domain services, and the player card service itself needs the
        /// level-up service, so the build order is level-up service, player card service, then this
        /// use case.
        /// </summary>
        public IGetUserCardCollectionUseCase ProviderGetUserCardCollectionUseCase(Domain.Repository.IPlayerCardCollectionRepository playerCardCollectionRepository,
            ICardDefinitionRepository cardDefinitionRepository,
            ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository,
            ICardLevelUpDomainService cardLevelUpDomainService,
            IPlayerCardDomainService playerCardDomainService)
        {
            return new GetUserCardCollectionUseCase(playerCardCollectionRepository, cardDefinitionRepository,
                cardLevelUpDefinitionRepository, cardLevelUpDomainService, playerCardDomainService);
        }

        public IGetPlayerProgressUseCase ProvideGetPlayerProgressUseCase(IPlayerRepository playerRepository)
        {
            return new GetPlayerProgressUseCase(playerRepository);
        }

        public Domain.Repository.IPlayerCardCollectionRepository ProvideCardCollectionRepository()
        {
            return new Domain.Repository.PlayerCardCollectionRepository();
        }

        public IGetUnitLevelStatsUseCase ProvideGetUnitLevelStatsUseCase(Data.Unit.Level.IUnitLevelStatsRepository unitLevelStatsRepository)
        {
            return new GetUnitLevelStatsUseCase(unitLevelStatsRepository);
        }

        /// <summary>
        /// Combines the player repository with the level-up domain service and both definition
        /// repositories; ProvideCardLevelUpDomainService must run first.
        /// </summary>
        public IPlayerCardDomainService ProvideCardDomainService(
            IPlayerRepository playerRepository,
            ICardLevelUpDomainService cardLevelUpDomainService,
            ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository,
            ICardDefinitionRepository cardDefinitionRepository
        )
        {
            return new PlayerCardDomainService(playerRepository, cardLevelUpDomainService, cardLevelUpDefinitionRepository, cardDefinitionRepository);
        }

        /// <summary>
        /// Built only from the two definition repositories, so it can be created before anything
        /// player-specific.
        /// </summary>
        public ICardLevelUpDomainService ProvideCardLevelUpDomainService(
            ICardDefinitionRepository cardDefinitionRepository,
            ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository
        )
        {
            return new CardLevelUpDomainService(cardDefinitionRepository, cardLevelUpDefinitionRepository);
        }

        /// <summary>
        /// Returns a new, separate deck repository per call; deck use cases, the collection API and
        /// the end-match use case see one deck only when given one instance.
        /// </summary>
        public Domain.Model.IPlayerDeckRepository ProvideDeckRepository()
        {
            return new Domain.Model.PlayerDeckRepository();
        }

        public PlayerCardResponseToDeckMapper ProvideCollectionToDeckMapper()
        {
            return new PlayerCardResponseToDeckMapper();
        }

        public PlayerCardResponseToCardCollectionMapper ProvideCollectionToCardCollectionMapper()
        {
            return new PlayerCardResponseToCardCollectionMapper();
        }

        /// <summary>
        /// GetSimulationUnitStatsUseCase takes the stats repository first and the card definitions
        /// second, the reverse of this method's parameter order.
        /// </summary>
        public IGetSimulationUnitUseCase ProvideGetSimulationUnitUseCase(
            ICardDefinitionRepository cardDefinitionRepository,
            Data.Unit.Level.IUnitLevelStatsRepository unitLevelStatsRepository
        )
        {
            return new GetSimulationUnitStatsUseCase(unitLevelStatsRepository, cardDefinitionRepository);
        }

        public IABTestingTagRepository ProvideABTestingTagRepository()
        {
            return new ABTestingTagRepository();
        }

        public Data.Unit.Level.IUnitLevelStatsRepository ProvideUnitLevelStatsRepository()
        {
            return new Data.Unit.Level.UnitLevelStatsRepository();
        }

        public Game.Setup.ISelectedLevelRepository ProvideSelectedLevelRepository()
        {
            return new Game.Setup.SelectedLevelRepository();
        }

        public ILevelDefinitionRepository ProvideLevelDefinitionRepository()
        {
            return new LevelDefinitionRepository();
        }

        /// <summary>
        /// The world definition repository receives the selected level repository at construction.
        /// </summary>
        public IWorldDefinitionRepository ProvideWorldDefinitionRepository(Game.Setup.ISelectedLevelRepository selectedLevelRepository)
        {
            return new WorldDefinitionRepository(selectedLevelRepository);
        }

        /// <summary>
        /// Returns the concrete type; the mission and reward providers accept it as
        /// IModifyCoinsUseCase, while the social event provider asks for ModifyCoinsUseCase itself.
        /// </summary>
        public ModifyCoinsUseCase ProvideModifyCoinsUseCase(ITurboRestClient restClient,
            IUserRepository userRepository,
            IPlayerRepository playerRepository,
            IEventLogger eventLogger)
        {
            return new ModifyCoinsUseCase(restClient, userRepository, playerRepository, eventLogger);
        }

        public Domain.Repository.IUnlockCardRepository ProvideUnlockCardRepository()
        {
            return new UnlockCardRepository();
        }

        /// <summary>
        /// The energy repository receives the active boost domain service, the same type
        /// ActivateBoostAction receives.
        /// </summary>
        public PlayerEnergyRepository ProvidePlayerEnergyRepository(IGetActiveBoostDomainService getActiveBoostDomainService)
        {
            return new PlayerEnergyRepository(getActiveBoostDomainService);
        }

        public IRewardRepository ProvideRewardRepository()
        {
            return new ScriptableObjectRewardRepository();
        }

        public IWorldConfigurationRepository ProvideWorldConfigurationRepository(IWorldDefinitionRepository worldDefinitionRepository, Game.Setup.ISelectedLevelRepository selectedLevelRepository)
        {
            return new WorldConfigurationRepository(worldDefinitionRepository);
        }

        public GetCurrentWorldUseCase ProvideGetCurrentWorldUseCase(IWorldConfigurationRepository worldConfigurationRepository)
        {
            return new GetCurrentWorldUseCase(worldConfigurationRepository);
        }

        /// <summary>
        /// Hands out the game controller held by the application context instead of creating one.
        /// </summary>
        public GameController ProvideGameController()
        {
            return _applicationContext.GameController;
        }

        /// <summary>
        /// Both start and end match use cases take ILastStartedMatchRepository;
        /// ProvideMatchRepository makes a new one per call, so they share that state only when the
        /// caller passes the same instance.
        /// </summary>
        public IStartMatchUseCase ProvideStartMatchUseCase(ITurboRestClient turboRestClient, IUserRepository userRepository, IUserPreferencesRepository userPreferencesRepository, Game.Setup.ISelectedLevelRepository selectedLevelRepository, ILastStartedMatchRepository lastStartedMatchRepository, IQuestionRepository questionRepository)
        {
            return new StartMatchUseCase(turboRestClient, userRepository, userPreferencesRepository, selectedLevelRepository, lastStartedMatchRepository, questionRepository);
        }

        public EndMatchUseCase ProvideEndMatchUseCase(ITurboRestClient turboRestClient, PlayerModelMapper playerModelMapper, IUserRepository userRepository, IMapper<PlayerRosterItemResponse[], Domain.Model.PlayerRoster> playerRosterMapper, IPlayerRepository playerRepository, Domain.Model.IPlayerDeckRepository playerDeckRepository, IPlayerCardCollectionRepository playerCardCollectionRepository, ILastStartedMatchRepository lastStartedMatchRepository)
        {
            // EndMatchUseCase receives the card collection repository before the player repository
            // and deck repository, a different order from this method's parameters.
            return new EndMatchUseCase(turboRestClient, playerModelMapper, userRepository, playerRosterMapper, playerCardCollectionRepository, playerRepository, playerDeckRepository, lastStartedMatchRepository);
        }

        public ILastStartedMatchRepository ProvideMatchRepository()
        {
            return new LastStartedMatchRepository();
        }

        public ISafeAreaProvider ProvideSafeAreaProvider()
        {
            return new ProductionSafeAreaProvider();
        }

        public PurchaseEnergyUseCase ProvidePurchaseEnergyUseCase(ITurboRestClient restClient, IUserRepository userRepository, IPlayerRepository playerRepository, IEventLogger eventLogger)
        {
            return new PurchaseEnergyUseCase(restClient, userRepository, playerRepository, eventLogger);
        }

        /// <summary>
        /// Reward progress is kept through IPlayerPrefs and read together with game settings.
        /// </summary>
        public IRewardProgressRepository ProvideRewardProgressRepository(IPlayerPrefs playerPrefs, IGameSettingsRepository gameSettingsRepository)
        {
            return new RewardProgressRepository(playerPrefs, gameSettingsRepository);
        }

        /// <summary>
        /// Like the last mission, active boost, social event and tracker storage, this repository
        /// persists through IPlayerPrefs; ProvidePlayerPrefs creates a new UnityPlayerPrefs each
        /// call.
        /// </summary>
        public ICurrentMissionRepository ProvideProvideCurrentMissionRepository(
            IPlayerPrefs playerPrefs
        )
        {
            return new PlayerPrefsCurrentMissionRepository(playerPrefs);
        }

        public MissionEventsTracker ProvideMissionEventsTracker(IPlayerPrefs playerPrefs)
        {
            return new MissionEventsTracker(playerPrefs);
        }

        /// <summary>
        /// Combines game settings, the clock from ProvideTimeProvider and the last mission
        /// repository into the service that the mission use cases and mission notifications take.
        /// </summary>
        public MissionTimeService ProvideMissionTimeService(
            IGameSettingsRepository gameSettingsRepository,
            Garvotor.Time.ITimeProvider timeProvider,
            ILastMissionRepository lastMissionRepository
        )
        {
            return new MissionTimeService(gameSettingsRepository, timeProvider, lastMissionRepository);
        }

        public ILastMissionRepository ProvideLastMissionStartTimeRepository(
            IPlayerPrefs playerPrefs
        )
        {
            return new PlayerPrefsLastMissionRepository(playerPrefs);
        }

        public Garvotor.Time.ITimeProvider ProvideTimeProvider()
        {
            return new Garvotor.Time.StandardTimeProvider();
        }

        /// <summary>
        /// Builds the start, get-current and end mission use cases over the same current mission
        /// repository, time service, tracker and mission repository instances, then bundles them.
        /// Only the end use case gets the coin use case, and only the start use case gets the
        /// selected level and game settings.
        /// </summary>
        public MissionUseCases ProvideMissionUseCases(
            IMissionTimeService missionTimeService,
            ICurrentMissionRepository currentMissionRepository,
            IMissionEventsTracker missionEventsTracker,
            IMissionRepository missionRepository,
            ILastMissionRepository lastMissionRepository,
            IModifyCoinsUseCase modifyCoinsUseCase,
            Game.Setup.ISelectedLevelRepository selectedLevelRepository,
            IGameSettingsRepository gameSettingsRepository,
            IEventLogger eventLogger
        )
        {
            var startMission = new StartMissionUseCase(missionTimeService, currentMissionRepository, missionRepository,
                lastMissionRepository, missionEventsTracker, selectedLevelRepository, gameSettingsRepository, eventLogger);
            var getCurrentMission = new GetCurrentMissionUseCase(currentMissionRepository, missionTimeService, missionEventsTracker, missionRepository);
            var endCurrentMission = new EndCurrentMissionUseCase(currentMissionRepository, missionTimeService,
                modifyCoinsUseCase, missionRepository, eventLogger, missionEventsTracker);
            return new MissionUseCases(startMission, getCurrentMission, endCurrentMission);
        }

        /// <summary>
        /// On the first call the field is null, so a repository is created, stored and returned in
        /// one expression; every later call returns the stored object, which is how the two mission
        /// providers below share it.
        /// </summary>
        private ScriptableObjectMissionRepository GetOrCreateMissionRepository()
        {
            return _cachedScriptableObjectMissionRepository ??
                   (_cachedScriptableObjectMissionRepository = new ScriptableObjectMissionRepository());
        }
        
        public IMissionRepository ProvideMissionRepository()
        {
            return GetOrCreateMissionRepository();
        }

        /// <summary>
        /// Returns the same cached object as ProvideMissionRepository, exposed through its
        /// asset-repository interface.
        /// </summary>
        public IMissionAssetsRepository ProvideMissionAssetsRepository()
        {
            return GetOrCreateMissionRepository();
        }

        public IPlayerPrefs ProvidePlayerPrefs()
        {
            return new UnityPlayerPrefs();
        }

        /// <summary>
        /// When the mission and asset repositories come from the providers above, both parameters
        /// refer to the one cached ScriptableObjectMissionRepository.
        /// </summary>
        public IMissionService ProvideMissionService(
            ICurrentMissionRepository currentMissionRepository,
            IMissionRepository missionRepository,
            IMissionAssetsRepository missionAssetsRepository,
            IMissionEventsTracker missionEventsTracker
        )
        {
            return new MissionService(currentMissionRepository, missionRepository, missionAssetsRepository, missionEventsTracker);
        }

        /// <summary>
        /// Asks for the concrete MissionTimeService rather than IMissionTimeService, together with
        /// notifications, localization and the user repository.
        /// </summary>
        public IMissionNotificationService ProvideMissionNotificationService(
            MissionTimeService missionTimeService,
            INotificationManager notificationManager,
            ILocalizationManager localizationManager,
            IUserRepository userRepository
        )
        {
            return new MissionNotificationService(missionTimeService, notificationManager, localizationManager,
                userRepository);
        }

        /// <summary>
        /// Receives the bundled social event use cases plus the progress repository and clock, so
        /// ProvideSocialEventUseCases must be resolvable first.
        /// </summary>
        public ISocialEventNotificationService ProvideSocialEventNotificationService(
            SocialEventUseCases socialEventUseCases,
            INotificationManager notificationManager,
            ILocalizationManager localizationManager,
            ISocialEventProgressRepository socialEventProgressRepository,
            Garvotor.Time.ITimeProvider timeProvider
        )
        {
            return new SocialEventNotificationService(socialEventUseCases, notificationManager, localizationManager,
                socialEventProgressRepository, timeProvider);
        }

        /// <summary>
        /// ActivateBoostAction receives the active boost store, boost definitions, the clock and
        /// the domain service that reads active boosts, which the energy repository also takes.
        /// </summary>
        public IActivateBoostAction ProvideActivateBoostActionProvider(
            IActiveBoostRepository activeBoostRepository,
            IBoostDefinitionRepository boostDefinitionRepository,
            Garvotor.Time.ITimeProvider timeProvider,
            GetActiveBoostDomainService getActiveBoostDomainService
        )
        {
            return new ActivateBoostAction(activeBoostRepository, boostDefinitionRepository, timeProvider,
                getActiveBoostDomainService);
        }

        /// <summary>
        /// Reads boosts through the repository and the time provider; ProvideActiveBoostRepository
        /// persists them through IPlayerPrefs.
        /// </summary>
        public GetActiveBoostDomainService ProvideGetActiveBoostDomainService(
            IActiveBoostRepository activeBoostRepository,
            Garvotor.Time.ITimeProvider timeProvider
        )
        {
            return new GetActiveBoostDomainService(activeBoostRepository, timeProvider);
        }

        public IActiveBoostRepository ProvideActiveBoostRepository(IPlayerPrefs playerPrefs)
        {
            return new PlayerPrefsActiveBoostsRepository(playerPrefs);
        }

        public IBoostDefinitionRepository ProvideBoostDefinitionRepository()
        {
            return new ScriptableObjectBoostDefinitionRepository();
        }

        /// <summary>
        /// The granter receives boost activation and coin modification, the two dependencies the
        /// daily reward service gets through it.
        /// </summary>
        public RewardGranter ProvideRewardGranter(IActivateBoostAction activateBoostAction, IModifyCoinsUseCase modifyCoinsUseCase)
        {
            return new RewardGranter(activateBoostAction, modifyCoinsUseCase);
        }

        public IDailyRewardService ProvideDailyRewardService(
            IRewardRepository rewardRepository,
            IRewardProgressRepository rewardProgressRepository,
            RewardGranter rewardGranter
        )
        {
            return new DailyRewardService(rewardRepository, rewardProgressRepository, rewardGranter);
        }

        /// <summary>
        /// Builds start, get-current and end social event use cases over one progress repository
        /// and bundles them. Only the start use case gets the random source, only the get-current
        /// use case gets team progress, and only the end use case gets the coin use case.
        /// </summary>
        public SocialEventUseCases ProvideSocialEventUseCases(
            ISocialEventProgressRepository socialEventProgressRepository,
            Garvotor.Time.ITimeProvider timeProvider,
            IRandom random,
            IGameSettingsRepository gameSettingsRepository,
            IGetTeamProgressesDomainService getTeamProgressDomainService,
            IEventLogger eventLogger,
            ModifyCoinsUseCase modifyCoinsUseCase,
            Game.Setup.ISelectedLevelRepository selectedLevelRepository)
        {
            var startSocialEvent = new StartSocialEventUseCase(socialEventProgressRepository, timeProvider, random, eventLogger, selectedLevelRepository, gameSettingsRepository);
            var getCurrentSocialEvent = new GetCurrentSocialEventUseCase(socialEventProgressRepository, timeProvider, gameSettingsRepository, getTeamProgressDomainService, eventLogger);
            var endSocialEvent = new EndSocialEventUseCase(socialEventProgressRepository, eventLogger, modifyCoinsUseCase, gameSettingsRepository);
            return new SocialEventUseCases(startSocialEvent, getCurrentSocialEvent, endSocialEvent);
        }

        public ISocialEventProgressRepository ProvideSocialEventProgressRepository(IPlayerPrefs playerPrefs)
        {
            return new InPlayerPrefsSocialEventProgressRepository(playerPrefs);
        }

        /// <summary>
        /// GetTeamProgressesDomainService takes settings first and the random source second, the
        /// reverse of this method's parameter order.
        /// </summary>
        public IGetTeamProgressesDomainService ProvideGetTeamProgressesDomainService(
            IRandom random,
            IGameSettingsRepository gameSettingsRepository
        )
        {
            return new GetTeamProgressesDomainService(gameSettingsRepository, random);
        }

        /// <summary>
        /// Supplies a new UnityRandom per call for social events and team progress; the deploy
        /// resolver uses its own System.Random instead.
        /// </summary>
        public IRandom ProvideRandom()
        {
            return new UnityRandom();
        }

        /// <summary>
        /// Gameplay logging is layered over the injected event logger.
        /// </summary>
        public IGameplayLogger ProvideGameplayLogger(IEventLogger eventLogger)
        {
            return new GameplayLogger(eventLogger);
        }
    }
}
