/*
 * Starts a match on the server for the current user. The request carries a fixed global country
 * code, the language from the latest user preferences, and the selected level. On response it
 * stores the match id and passes the questions to the question repository, and the observable
 * emits the int that StoreQuestions returns. Preferences arrive through a subscription made in the
 * constructor, so Execute relies on that subscription having delivered a value first.
 */
using Assets.Scripts.Data.Client;
using Assets.Scripts.Domain.Repository;
using Data.Model.Requests;
using Data.Model.Responses;
using Domain.Repository;
using Game.Setup;
using UniRx;

namespace Domain.UseCase
{
    public class StartMatchUseCase : IStartMatchUseCase
    {
        /// <summary>
        /// Country code sent with every start-match request.
        /// </summary>
        private const string GlobalCountry = "GX";

        private readonly IUserRepository _userRepository;
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private readonly ITurboRestClient _turboRestClient;
        private readonly ILastStartedMatchRepository _lastStartedMatchRepository;
        private readonly Assets.Scripts.Domain.Repository.IQuestionRepository _questionRepository;

        /// <summary>
        /// Stays null until the preferences observable emits. Execute dereferences it, so it must
        /// be set before Execute is called.
        /// </summary>
        private Model.UserPreferences _currentPreferences;

        public StartMatchUseCase(ITurboRestClient turboRestClient, IUserRepository userRepository, IUserPreferencesRepository userPreferencesRepository, 
                                 ISelectedLevelRepository selectedLevelRepository, ILastStartedMatchRepository lastStartedMatchRepository, Assets.Scripts.Domain.Repository.IQuestionRepository questionRepository)
        {
            _userRepository = userRepository;
            _turboRestClient = turboRestClient;
            _selectedLevelRepository = selectedLevelRepository;
            _lastStartedMatchRepository = lastStartedMatchRepository;
            _questionRepository = questionRepository;
            // The subscription is kept for the object's lifetime and overwrites the cached
            // preferences on every emission.
            userPreferencesRepository.Get().Subscribe(StorePreferences);
        }

        public IObservable<int> Execute()
        {
            var user = _userRepository.Get();
            var language = _currentPreferences.LanguageSelected.ToString();
            var level = _selectedLevelRepository.GetLevel();
            var startMatchRequest = new StartMatchRequest
            {
                country = GlobalCountry,
                language = language,
                level = level
            };

            return _turboRestClient.StartMatch(user.UserId, user.SessionId, startMatchRequest)
                .Select(ProcessStartMatchResponse);
        }

        /// <summary>
        /// The match id is stored before the questions. The int returned by StoreQuestions is the
        /// value Execute's observable emits.
        /// </summary>
        private int ProcessStartMatchResponse(StartMatchResponse startMatchResponse)
        {
            _lastStartedMatchRepository.StoreMatchId(startMatchResponse.matchId);
            return _questionRepository.StoreQuestions(startMatchResponse.questionResponses);
        }

        private void StorePreferences(Model.UserPreferences preferences)
        {
            _currentPreferences = preferences;
        }
    }
}
