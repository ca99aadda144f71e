/*
 * Runs the start-up sequence behind the splash screen and tells the view what to show at each
 * stage. ViewStarted builds one UniRx chain: load the two fanfare sounds, show the first splash,
 * wait, show the application splash, then load all sounds and log in side by side. The login
 * result is written into the player, card, arena, level, deck, settings and energy repositories
 * before notifications and the UI manager are initialized. On completion the tutorial state
 * chooses between the first battle and the main screen. An error anywhere in the chain chooses
 * between the force-update pop-up and the generic error pop-up. Splash delays come from
 * SplashDuration and drop to zero under the disable-splash-delay cheat.
 */
using System;
using Assets.Scripts.Data.Exception;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Game.Deploy;
using Assets.Scripts.Game.Factory;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Splash;
using Assets.Scripts.Utils;
using Data;
using Data.Card;
using Data.Unit.Level;
using Domain.Model;
using Domain.Repository;
using Domain.Service;
using Garvotor.Logger;
using Garvotor.Tutorial;
using Extensions;
using Game.Setup;
using Notification;
using Proxy;
using Sound;
using Ui.Base;
using UniRx;

namespace Ui.Screens.Splash
{
    public class SplashPresenter : BasePresenter<ISplashScreen>
    {
        private readonly ICardDefinitionRepository _cardDefinitionRepository;
        private readonly IGameSettingsRepository _gameSettingsRepository;
        private readonly ISpawnStrategyRepository _spawnStrategyRepository;
        private readonly IPlayerCardCollectionApi _playerCardCollectionApi;
        private readonly IPlayerRepository _playerRepository;
        private readonly IEntityFactory _entityFactory;
        private readonly IEventLogger _eventLogger;
        private readonly IArenaRepository _arenaRepository;
        private readonly IDeployStrategyResolver _deployStrategyResolver;
        private readonly IVersionRepository _versionRepository;
        private readonly ITutorialManager _tutorialManager;
        private readonly INotificationInitializer _notificationInitializer;
        private readonly Contexts _contexts;
        private readonly SplashDuration _splashDuration;
        /// <summary>
        /// Read once in the constructor from the application proxy; null means no cheat settings,
        /// so the delays are kept.
        /// </summary>
        private readonly CheatCodesInfo _cheatCodes;
        private readonly ISoundRepository _soundRepository;
        private readonly IUiManager _uiManager;
        private readonly IUserLoginService _userLoginService;
        private readonly ICardLevelUpDefinitionRepository _cardLevelUpDefinitionRepository;
        private readonly IUnitLevelStatsRepository _unitLevelStatsRepository;
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private readonly IPlayerCardCollectionRepository _playerCardCollectionRepository;
        private readonly IPlayerDeckRepository _playerDeckRepository;
        private readonly PlayerEnergyRepository _playerEnergyRepository;

        /// <summary>
        /// Used only by the Delay between the two splashes; it defaults to UniRx's time-based
        /// scheduler.
        /// </summary>
        private IScheduler _scheduler = Scheduler.DefaultSchedulers.TimeBasedOperations;

        public SplashPresenter(ICardDefinitionRepository cardDefinitionRepository,
            IGameSettingsRepository gameSettingsRepository,
            ISpawnStrategyRepository spawnStrategyRepository,
            IPlayerCardCollectionApi playerCardCollectionApi,
            IPlayerRepository playerRepository,
            IEntityFactory entityFactory,
            IArenaRepository arenaRepository,
            IEventLogger eventLogger,
            IDeployStrategyResolver deployStrategyResolver,
            ICardLevelUpDefinitionRepository cardLevelUpDefinitionRepository,
            ITutorialManager tutorialManager,
            IVersionRepository versionRepository,
            INotificationInitializer notificationInitializer,
            Contexts contexts,
            SplashDuration splashDuration,
            ISoundRepository soundRepository,
            IUiManager uiManager,
            IUserLoginService userLoginService,
            IApplication applicationProxy,
            IUnitLevelStatsRepository unitLevelStatsRepository,
            ISelectedLevelRepository selectedLevelRepository,
            IPlayerCardCollectionRepository playerCardCollectionRepository,
            IPlayerDeckRepository playerDeckRepository,
            PlayerEnergyRepository playerEnergyRepository
        )
        {
            _cardDefinitionRepository = cardDefinitionRepository;
            _gameSettingsRepository = gameSettingsRepository;
            _spawnStrategyRepository = spawnStrategyRepository;
            _playerCardCollectionApi = playerCardCollectionApi;
            _playerRepository = playerRepository;
            _entityFactory = entityFactory;
            _eventLogger = eventLogger;
            _arenaRepository = arenaRepository;
            _deployStrategyResolver = deployStrategyResolver;
            _cardLevelUpDefinitionRepository = cardLevelUpDefinitionRepository;
            _versionRepository = versionRepository;
            _tutorialManager = tutorialManager;
            _notificationInitializer = notificationInitializer;
            _contexts = contexts;
            _splashDuration = splashDuration;
            _soundRepository = soundRepository;
            _uiManager = uiManager;
            _userLoginService = userLoginService;
            _cheatCodes = applicationProxy.GetCheatCodesInfo();
            _unitLevelStatsRepository = unitLevelStatsRepository;
            _selectedLevelRepository = selectedLevelRepository;
            _playerCardCollectionRepository = playerCardCollectionRepository;
            _playerDeckRepository = playerDeckRepository;
            _playerEnergyRepository = playerEnergyRepository;
        }

        /// <summary>
        /// Has an effect only when called before ViewStarted, because ViewStarted reads the
        /// scheduler while it builds the chain.
        /// </summary>
        public void SetScheduler(IScheduler scheduler)
        {
            _scheduler = scheduler;
        }

        public void ViewStarted()
        {
            // The cover goes up at once, before the fanfare sounds have loaded.
            GetView().ShowEmptyScreen();

            // Each stage runs on the previous stage's emission: the first splash on the loaded
            // sounds, the application splash after the configured delay, and initialization
            // through SelectMany. onNext is ignored. Completion navigates and an error shows a
            // pop-up, so at most one of the two handlers ends the splash. InitializeApplication()
            // is called while the chain is assembled; SelectMany subscribes to the observable it
            // returns later.
            LoadSplashSounds()
                .Do(ShowGarvotorSplash)
                .Delay(GetGarvotorSplashDuration(), _scheduler)
                .Do(ShowApplicationSplash)
                .SelectMany(ExecuteWithMinimumDuration(InitializeApplication(), GetApplicationSplashMinimumDuration()))
                .Subscribe(_ => { }, OnInitializationError, OnInitializationSequenceComplete);
        }

        public void AcceptActionWhenError()
        {
            InitializeApplication();
        }

        private IObservable<Unit> LoadSplashSounds()
        {
            // Only the two splash fanfares load here; LoadAll loads the rest later, alongside
            // login.
            return _soundRepository.Load(new SoundsId[] {SoundsId.GarvotorFanfare, SoundsId.SplashFanfare});
        }

        private IObservable<Unit> ExecuteWithMinimumDuration<T>(IObservable<T> source, TimeSpan duration)
        {
            // Mapping each element to Unit lets a source of any element type feed the Unit chain.
            return source.WithMinimumDuration(duration).Select(_ => Unit.Default);
        }

        private void ShowGarvotorSplash(Unit unit)
        {
            // The splash event is logged when the first splash shows, after its sound has loaded.
            _eventLogger.LogEvent(EventName.SplashScreen);
            GetView().ShowGarvotorSplash();
        }

        private void ShowApplicationSplash(Unit unit)
        {
            GetView().ShowApplicationSplash();
        }

        private void InitializeNotifications()
        {
            _notificationInitializer.Initialize();
        }

        private IObservable<Unit> InitializeApplication()
        {
            // WhenAll finishes only after both sound loading and the login sequence complete; an
            // error from either reaches OnInitializationError.
            return Observable.WhenAll(_soundRepository.LoadAll(), LoginSequence());
        }

        private IObservable<Unit> LoginSequence()
        {
            // Login needs the verified version as its input, so VerifyVersion runs first. A
            // rejected version comes out as the error that IsInvalidVersionError checks.
            // Notifications and the UI manager are initialized only after the login result has
            // been stored.
            return _versionRepository.VerifyVersion()
                .SelectMany(version => _userLoginService.Login(version))
                .Do(StoreLoginResult)
                .Select(_ => Unit.Default)
                .Do(_ => InitializeNotifications())
                .Do(_ => _uiManager.Initialize())
                .Do(_ => DLog.Info("Initialization finished!"));
        }

        private void StoreLoginResult(LoginSuccessResult loginSuccessResult)
        {
            _playerRepository.Store(loginSuccessResult.Player);
            _cardDefinitionRepository.Store(loginSuccessResult.CardDefinitions);
            // The arena repository alone is emptied before Store; the other repositories are
            // stored into directly.
            _arenaRepository.Empty();
            _arenaRepository.Store(loginSuccessResult.Arenas);
            _cardLevelUpDefinitionRepository.Store(loginSuccessResult.CardLevelUpDefinitions);
            _unitLevelStatsRepository.Store(loginSuccessResult.UnitLevelStatDefinitions);
            
            // The selected level is one past the player's match wins: 3 wins gives level 4, and a
            // new player with 0 wins starts at level 1.
            _selectedLevelRepository.SetLevel(loginSuccessResult.Player.PlayerProfile.MatchWin + 1);
            _playerDeckRepository.Store(loginSuccessResult.Roster.Deck);
            _playerCardCollectionRepository.Store(loginSuccessResult.Roster.Collection);
            _gameSettingsRepository.Store(loginSuccessResult.GameSettings);
            // Energy is set up from the settings object just stored, using its initial energy, max
            // energy and cooldown.
            _playerEnergyRepository.Initialize(loginSuccessResult.GameSettings.InitialEnergy, loginSuccessResult.GameSettings.MaxEnergy, loginSuccessResult.GameSettings.EnergyCooldown);
        }

        private void OnInitializationSequenceComplete()
        {
            // Players still on the first tutorial step go straight to opponent search without the
            // dock or top bar; everyone else goes to the main screen.
            if (_tutorialManager.IsInFirstTutorialStep())
            {
                StartFirstBattle();
            }
            else
            {
                GetView().GoToMainScreen();
            }
        }

        private void OnInitializationError(Exception exception)
        {
            // Every error is logged before the pop-up is chosen.
            DLog.Exception(exception);

            if (IsInvalidVersionError(exception))
            {
                OnVerifyVersionError();
            }
            else
            {
                GetView().ShowErrorPopUp();
            }
        }

        private void OnVerifyVersionError()
        {
            GetView().ShowForceUpdatePopUp();
        }

        private bool IsInvalidVersionError(Exception exception)
        {
            // An exact type match is required, so a subclass of ClientApplicationException is not
            // taken as a version error even with status 403. A 403 from this type leads to the
            // force-update pop-up; any other error leads to the generic one.
            return exception.GetType() == typeof(ClientApplicationException) &&
                   ((ClientApplicationException) exception).StatusCode == 403;
        }

        private void StartFirstBattle()
        {
            GetView().GoToSearchingOpponentScreen();
        }

        private TimeSpan GetGarvotorSplashDuration()
        {
            return GetSplashDuration(_splashDuration.GarvotorSplashDuration);
        }

        private TimeSpan GetApplicationSplashMinimumDuration()
        {
            return GetSplashDuration(_splashDuration.AppliactionSplashMinimumDuration);
        }

        private TimeSpan GetSplashDuration(double seconds)
        {
            // Seconds come from SplashDuration, so 2.5 becomes a 2.5 s TimeSpan, or zero when the
            // cheat turns delays off.
            return TimeSpan.FromSeconds(IsSplashDelayDisabled() ? 0 : seconds);
        }

        private bool IsSplashDelayDisabled()
        {
            // Null cheat info counts as cheats off.
            return _cheatCodes != null && _cheatCodes.DisableSplashDelay;
        }
    }
}
