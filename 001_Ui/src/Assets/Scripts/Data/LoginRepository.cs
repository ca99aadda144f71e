/*
 * Turns a login call on the REST client into a LoginSuccessResult. The response first fills the
 * level and world definition repositories, then is mapped into user, player, card, unit, roster,
 * settings and A/B tag models. Unit stats come from character stats plus boss definitions. Each
 * character definition adds its power-up attribute and categories to the unit stats that share its
 * code. Failures are translated in two stages, client errors before mapping and mapping errors
 * after it, so subscribers see a LoginException or a ForceUpdateException. The order of steps in
 * OnReceiveSuccess matters because later steps read what earlier ones stored or built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Data.Client;
using Assets.Scripts.Data.Exception;
using Assets.Scripts.Data.Mapper;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Utils;
using Catalogue;
using Catalogue.Data;
using Data.Mapper;
using Data.Model.Requests;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model;
using Domain.Model.Card;
using Domain.Model.Deck;
using Domain.Repository;
using Garvotor.Catalogue;
using Garvotor.Logger;
using UniRx;
using Attribute = Garvotor.Catalogue.Attribute;

namespace Assets.Scripts.Data
{
    public class LoginRepository : ILoginRepository
    {
        /// <summary>
        /// Status code that OnClientError treats as a sign the client must update; it is compared
        /// against ClientApplicationException.StatusCode.
        /// </summary>
        private const long BadRequest = 400;

        private readonly ITurboRestClient _turboRestClient;
        
        private readonly UserMapper _userMapper;
        private readonly CardDefinitionMapper _cardDefinitionMapper;
        private readonly PlayerModelMapper _playerModelMapper;
        private readonly ArenaModelMapper _arenaModelMapper;
        private readonly CardLevelUpDefinitionResponseMapper _cardLevelUpDefinitionResponseMapper;

        private readonly UnitLevelStatsResponseMapper _unitLevelStatsResponseMapper;
        private readonly ILevelDefinitionMapper _levelDefinitionMapper;
        private readonly ILevelDefinitionRepository _levelDefinitionRepository;
        private readonly IWorldDefinitionMapper _worldDefinitionMapper;
        private readonly IWorldDefinitionRepository _worldDefinitionRepository;
        private readonly IMapper<PlayerRosterItemResponse[], PlayerRoster> _playerRosterMapper;
        private readonly IMapper<GameSettingsResponse, GameSettings> _gameSettingsMapper;
        
        /// <summary>
        /// Holds one attribute instance per power-up type, built once in the constructor. The same
        /// instance is attached to every matching unit effect, across all logins handled by this
        /// repository.
        /// </summary>
        private readonly Dictionary<PowerUpType, Attribute> _attributeByPowerUpType;
        private readonly CharacterStatsResponseToUnitLevelStatsResponseMapper _characterStatsResponseToUnitLevelStatsResponseMapper;
        private readonly CharacterStatsResponseToCardLevelUpDefinitionResponse _characterStatsResponseToCardLevelUpDefinitionResponseMapper;

        public LoginRepository(ITurboRestClient turboRestClient, UserMapper userMapper,
            CardDefinitionMapper cardDefinitionMapper, PlayerModelMapper playerModelMapper, ArenaModelMapper arenaModelMapper, CardLevelUpDefinitionResponseMapper cardLevelUpDefinitionResponseMapper,
            UnitLevelStatsResponseMapper unitLevelStatsResponseMapper,
            IMapper<PlayerRosterItemResponse[], PlayerRoster> playerRosterMapper,
            CharacterStatsResponseToUnitLevelStatsResponseMapper
                characterStatsResponseToUnitLevelStatsResponseMapper,
            CharacterStatsResponseToCardLevelUpDefinitionResponse
                characterStatsResponseToCardLevelUpDefinitionResponse,
            ILevelDefinitionMapper levelDefinitionMapper,
            ILevelDefinitionRepository levelDefinitionRepository, IWorldDefinitionMapper worldDefinitionMapper,
            IWorldDefinitionRepository worldDefinitionRepository)
        {
            _turboRestClient = turboRestClient;

            _userMapper = userMapper;
            _cardDefinitionMapper = cardDefinitionMapper;
            _playerModelMapper = playerModelMapper;
            _arenaModelMapper = arenaModelMapper;
            _cardLevelUpDefinitionResponseMapper = cardLevelUpDefinitionResponseMapper;

            _unitLevelStatsResponseMapper = unitLevelStatsResponseMapper;

            _levelDefinitionMapper = levelDefinitionMapper;
            _levelDefinitionRepository = levelDefinitionRepository;
            _worldDefinitionMapper = worldDefinitionMapper;
            _worldDefinitionRepository = worldDefinitionRepository;
            _playerRosterMapper = playerRosterMapper;
            _attributeByPowerUpType = InitializeAttributeByPowerUpType();

            _characterStatsResponseToUnitLevelStatsResponseMapper = characterStatsResponseToUnitLevelStatsResponseMapper;
            _characterStatsResponseToCardLevelUpDefinitionResponseMapper =
                characterStatsResponseToCardLevelUpDefinitionResponse;

            // Built here rather than injected. It throws ArgumentNullException when the response
            // has no gameSettings, and OnDataMappingError then wraps that as a LoginException.
            _gameSettingsMapper = new GameSettingsResponseMapper();
        }

        /// <summary>
        /// Client errors pass through OnClientError before mapping. Anything thrown while mapping
        /// in OnReceiveSuccess reaches only OnDataMappingError, which lets the already translated
        /// LoginException and ForceUpdateException through unchanged.
        /// </summary>
        public UniRx.IObservable<LoginSuccessResult> Login(ApiConfigurationVersion apiConfigurationVersion,
            IUserCredentials userCredentials)
        {
            var credentialsRequest = new UserCredentialsRequest(userCredentials);
            var loginRequest = new LoginRequest(credentialsRequest);

            return _turboRestClient.Login(apiConfigurationVersion, loginRequest)
                .DoOnError(OnClientError)
                .Select(OnReceiveSuccess)
                .DoOnError(OnDataMappingError)
                .Do(result => DLog.Info("Login success!"));
        }       

        /// <summary>
        /// Order matters. Level definitions are stored first because StoreWorldDefinitions reads
        /// the last stored level. Unit stats are merged before boss units are appended, so bosses
        /// never receive power-up effects or categories. Placeholder cards are appended before
        /// arenas are built.
        /// </summary>
        private LoginSuccessResult OnReceiveSuccess(LoginResponse loginResponse)
        {
            StoreLevelDefinitions(loginResponse);
            StoreWorldDefinitions(loginResponse);

            var user = MapUser(loginResponse);
            var player = MapPlayer(loginResponse);
            var powerUpLevelsUp = MapCardLevelUpDefinitions(loginResponse);
            var tagResponse = MapUserTagResponse(loginResponse);

            var units = MapUnitLevelStats(loginResponse);
            var bossUnits = MapBossStatsDefinitions(loginResponse);

            MergeCharacterDefinitions(loginResponse, units);

            var playerRoster = _playerRosterMapper.Map(loginResponse.player.roster);
            var gameSettings = _gameSettingsMapper.Map(loginResponse.gameSettings);

            // Boss stats join the unit list only after the merge, so the result holds character
            // units followed by boss units.
            units.AddRange(bossUnits);
            var cardDefinitions = MapCardDefinitions(loginResponse);
            AddPermaLockedCharacters(cardDefinitions);
            var arenas = MapArenas(loginResponse, cardDefinitions);

            return new LoginSuccessResult(user, player, cardDefinitions, arenas, powerUpLevelsUp,
                tagResponse, units, playerRoster, gameSettings);
        }

        private void StoreLevelDefinitions(LoginResponse loginResponse)
        {
            IList<LevelDefinition> levelDefinitions = _levelDefinitionMapper.MapToLevelDefinitions(loginResponse.levelDefinitions);
            _levelDefinitionRepository.Store(levelDefinitions);
        }

        private void StoreWorldDefinitions(LoginResponse loginResponse)
        {
            // Needs StoreLevelDefinitions to have run first, because the level number comes from
            // the level repository and not from the response.
            int lastLevel = _levelDefinitionRepository.GetLast().Level;
            IList<WorldDefinition> worldDefinitions = _worldDefinitionMapper.MapToWorldDefinitions(loginResponse.worldDefinitions, lastLevel);
            _worldDefinitionRepository.Store(worldDefinitions);
        }

        /// <summary>
        /// Appends ten placeholder legendary cards, EMPTY01 to EMPTY10. Their unlock level is
        /// int.MaxValue, the same value CardDefinitionMapper gives cards that no level unlocks, so
        /// they stay locked.
        /// </summary>
        private void AddPermaLockedCharacters(List<CardDefinition> cardDefinitions)
        {
            var emptyPlayers = new string[]
            {
                "EMPTY01", "EMPTY02", "EMPTY03", "EMPTY04", "EMPTY05",
                "EMPTY06", "EMPTY07", "EMPTY08", "EMPTY09", "EMPTY10"
            };

            emptyPlayers.ForEach(lockedCode =>
            {
                cardDefinitions.Add(new CardDefinition(lockedCode, RarityType.Legendary, 1,
                    1, int.MaxValue));
            });
        }

        private void MergeCharacterDefinitions(LoginResponse loginResponse, List<UnitLevelStatDefinition> unitLevelStatDefinitions)
        {
            // Each character definition is matched against the unit stats by code; a character
            // with no matching stats changes nothing.
            loginResponse.characterDefinitions.ForEach(charDefinition =>
            { 
                CharacterResponseToCharacterDefinition(charDefinition, unitLevelStatDefinitions);
            });

        }

        /// <summary>
        /// Every unit stat entry with the character's code gets the character's power-up attribute
        /// added to its effect coded "effect". It also gets a Categories attribute when the
        /// response lists categories.
        /// </summary>
        private void CharacterResponseToCharacterDefinition(CharacterDefinitionResponse characterDefinitionResponse,
            List<UnitLevelStatDefinition> unitLevelStatDefinitions)
        {
            var unitDefinitionToAdd =
                unitLevelStatDefinitions.FindAll(
                    unitDefinition => unitDefinition.Code == characterDefinitionResponse.code);

            unitDefinitionToAdd.ForEach(unitStatDefinition =>
            {
                // The dictionary indexer throws KeyNotFoundException for any parsed type outside
                // the four mapped ones.
                var powerUpCatalogueType = EnumParser<PowerUpType>.EnumParseIgnoreCase(
                    characterDefinitionResponse.powerUpType);
                var attribute = _attributeByPowerUpType[powerUpCatalogueType];

                // Each matching unit must carry an effect coded "effect". Without it the mapping
                // fails with an exception that OnDataMappingError wraps in a LoginException.
                Effect effect = unitStatDefinition.GetEffects().Find(x => x.GetCode() == "effect");
                if (effect != null)
                {
                    effect.AddAttribute(attribute);
                }
                else
                {
                    throw new System.Exception(
                        "Error: There is no effect attribute config in UnitStatDefinition object.");
                }
                
                if (!characterDefinitionResponse.categories.IsNullOrEmpty())
                {
                    unitStatDefinition.AddAttribute(new Categories(characterDefinitionResponse.categories.ToList()));
                }
            });
        }

        private List<UnitLevelStatDefinition> MapBossStatsDefinitions(LoginResponse loginResponse)
        {
            return loginResponse.bossDefinitions.Select(BossResponseToUnitDefinition).ToList();
        }

        /// <summary>
        /// A boss gets one stats entry built from the response. It always gets health, gets a
        /// Weakness unless the value is "NONE", and gets a weapon with an empty code only when
        /// canAttack is set.
        /// </summary>
        private UnitLevelStatDefinition BossResponseToUnitDefinition(
            BossDefinitionResponse bossDefinitionResponse)
        {
            var output = new UnitLevelStatDefinition(bossDefinitionResponse.code, 1);
            output.AddAttribute(new Health(bossDefinitionResponse.health));

            if (bossDefinitionResponse.weakness != "NONE")
            {
                output.AddAttribute(new Weakness(bossDefinitionResponse.weakness));
            }

            if (bossDefinitionResponse.canAttack)
            {
                output.AddWeapon(new Weapon(string.Empty));
            }

            return output;
        }

        /// <summary>
        /// Maps each character stats entry in two steps, first through the character-stats
        /// converter and then through the unit stats mapper; the list keeps the response order.
        /// </summary>
        private List<UnitLevelStatDefinition> MapUnitLevelStats(LoginResponse loginResponse)
        {
            return loginResponse.characterStatsDefinition.Select(
                characterStats => _unitLevelStatsResponseMapper.Map(
                    _characterStatsResponseToUnitLevelStatsResponseMapper.Map(
                        characterStats))).ToList();
        }

        /// <summary>
        /// Uses the same two-step pattern as MapUnitLevelStats, giving one level-up definition per
        /// character stats entry.
        /// </summary>
        private List<CardLevelUpDefinition> MapCardLevelUpDefinitions(LoginResponse loginResponse)
        {
            var output = new List<CardLevelUpDefinition>();
            loginResponse.characterStatsDefinition.ForEach(characterStatDefinition =>
            {
                output.Add(
                    _cardLevelUpDefinitionResponseMapper.Map(
                        _characterStatsResponseToCardLevelUpDefinitionResponseMapper.Map(characterStatDefinition)));
            });
            return output;
        }

        private Player MapPlayer(LoginResponse loginResponse)
        {
            return _playerModelMapper.Map(loginResponse.player);
        }

        private User MapUser(LoginResponse loginResponse)
        {
            return _userMapper.Map(loginResponse.userLogin);
        }

        private List<Arena> MapArenas(LoginResponse loginResponse, List<CardDefinition> cardsDefinitions)
        {
            return new List<Arena>()
            {
                new Arena(1, "Arena 1", 0, new List<CardDefinition>()),
                new Arena(2, "Arena 2", 1, new List<CardDefinition>()),
                new Arena(3, "Arena 3", 100, new List<CardDefinition>())
            };
        }

        private List<CardDefinition> MapCardDefinitions(LoginResponse loginResponse)
        {
            // A missing characterDefinitions list yields an empty card list rather than null.
            return loginResponse.characterDefinitions?.Select(_cardDefinitionMapper.Map).ToList() ?? new List<CardDefinition>();
        }

        /// <summary>
        /// Users without a tag in the response get a default UserAbTestingTag.
        /// </summary>
        private UserAbTestingTag MapUserTagResponse(LoginResponse loginResponse)
        {
            UserTagResponse userTagResponse = loginResponse.userTag;
            var userAbTestingTag = userTagResponse != null ? new UserAbTestingTag(userTagResponse.tag) : new UserAbTestingTag();
            return userAbTestingTag;
        }

        /// <summary>
        /// Uses exact type checks, so subclasses are not matched. A ClientApplicationException with
        /// status 400 becomes a ForceUpdateException, a LoginException is left as is, and every
        /// other error becomes a LoginException wrapping the original.
        /// </summary>
        private void OnClientError(System.Exception exception)
        {
            if (exception.GetType() == typeof(ClientApplicationException))
            {
                var clientApplicationException = (ClientApplicationException)exception;
                if (clientApplicationException.StatusCode == BadRequest)
                    throw new ForceUpdateException();
            }

            if (exception.GetType() == typeof(LoginException)) return;
            throw new LoginException("REST Client error", exception);
        }

        /// <summary>
        /// Runs after mapping, so it also sees errors already translated by OnClientError. Those
        /// two types pass through; anything else, such as a failed lookup during merging, is
        /// wrapped as a response mapping error.
        /// </summary>
        private void OnDataMappingError(System.Exception exception)
        {
            if (exception.GetType() == typeof(LoginException)) return;
            if (exception.GetType() == typeof(ForceUpdateException)) return;
            throw new LoginException("Response mapping error", exception);
        }

        /// <summary>
        /// Each attribute is built with true. The four entries are the only power-up types a
        /// character definition can resolve to.
        /// </summary>
        private Dictionary<PowerUpType, Attribute> InitializeAttributeByPowerUpType()
        {
            return new Dictionary<PowerUpType, Attribute>
            {
                {PowerUpType.Bomb, new BombPowerUp(true)},
                {PowerUpType.Extra_Time, new ExtraTimePowerUp(true)},
                {PowerUpType.Skip_Question, new SkipQuestionPowerUp(true)},
                {PowerUpType.Second_Chance, new SecondChangePowerUp(true)}
            };
        }
    }
}
