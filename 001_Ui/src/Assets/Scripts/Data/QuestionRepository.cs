/*
 * Fetches a player's questions from the REST client, using the language from the latest user
 * preferences and the selected level, maps each response into a Question and keeps them in memory.
 * Questions are then served either one at a time in a repeating cycle or as four slots that are
 * refilled with unanswered questions as IDs are reported through AnsweredQuestion. Preferences
 * arrive through a subscription made in the constructor, and FetchQuestions reads whichever value
 * came last.
 */
using Assets.Scripts.Data.Client;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model;
using Domain.Repository;
using Garvotor.Logger;
using Game.Setup;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Assets.Scripts.Data
{
    public class QuestionRepository : IQuestionRepository
    {
        public const string ErrorNoQuestionsLoaded = "No questions in repository";
        /// <summary>
        /// Sent as the country argument of every question request.
        /// </summary>
        private const string GlobalCountry = "GX";
        private readonly IList<Question> _questions = new List<Question>();
        /// <summary>
        /// Only AnsweredQuestion adds to this list and nothing here clears it, so answered IDs
        /// carry over when a new question list is stored.
        /// </summary>
        private readonly IList<long> _answredQuestions = new List<long>();
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private readonly ITurboRestClient _turboRestClient;
        private readonly IMapper<QuestionResponse, Question> _questionMapper;
        private UserPreferences _currentPreferences;
        /// <summary>
        /// Position of the next question for GetNextQuestion, reset to 0 whenever questions are
        /// stored.
        /// </summary>
        private int _currentQuestion;

        /// <summary>
        /// Four slots served by GetNext4Questions; a slot counts as dirty when it is null or holds
        /// an answered question.
        /// </summary>
        private Question[] _questionsCache = new Question[4];

        public QuestionRepository(
            ITurboRestClient turboRestClient,
            IMapper<QuestionResponse, Question> questionMapper,
            IUserPreferencesRepository userPreferencesRepository,
            ISelectedLevelRepository selectedLevelRepository)
        {
            _turboRestClient = turboRestClient;
            _questionMapper = questionMapper;
            _selectedLevelRepository = selectedLevelRepository;
            userPreferencesRepository.Get().Subscribe(StorePreferences);
        }

        private void StorePreferences(UserPreferences preferences)
        {
            _currentPreferences = preferences;
        }


        public IObservable<int> FetchQuestions(string playerId)
        {
            var language = _currentPreferences.LanguageSelected.ToString();
            var level = _selectedLevelRepository.GetLevel();
            var questions = _turboRestClient.GetQuestionsForPlayer(playerId, GlobalCountry, language, level);
            // StoreQuestions runs for each response the client emits, so nothing is stored until
            // the result is subscribed; the emitted value is the number of questions kept.
            return questions.Select(StoreQuestions);
        }

        public Question GetQuestionById(long questionId)
        {
            // First throws InvalidOperationException when no stored question has this ID.
            return GetAll().First(question => question.Id == questionId);
        }

        public List<Question> GetNext4Questions()
        {
            if (_questions.Count == 0)
                throw new InvalidOperationException(ErrorNoQuestionsLoaded);

            // Dirty slots are replaced in place and clean ones keep their index. The replacement
            // is the first unanswered question in list order that is not already in a slot: with A
            // to E stored, slots A,B,C,D and B answered, slot 1 becomes E. First throws when no
            // such question is left.
            for (var i = 0; i < _questionsCache.Length; i++)
            {
                var q = _questionsCache[i];
                if (q == null || _answredQuestions.Contains(q.Id))
                    _questionsCache[i] =
                        _questions.Where(question => !_answredQuestions.Contains(question.Id))
                            .First(q1 => !_questionsCache.Contains(q1));
            }

            return _questionsCache.ToList();
        }


        public void ClearQuestionCache()
        {
            for (var i = 0; i < _questionsCache.Length; i++)
                _questionsCache[i] = null;
        }


        /// <summary>
        /// Uses the same dirty test as GetNext4Questions, so called before it this returns the slot
        /// indexes that call will refill.
        /// </summary>
        public List<int> GetIndexOfDirtyQuestions()
        {
            var indexOfDirtyQuestions = new List<int>();
            for (var i = 0; i < _questionsCache.Length; i++)
            {
                var q = _questionsCache[i];
                if (q == null || _answredQuestions.Contains(q.Id))
                    indexOfDirtyQuestions.Add(i);
            }

            return indexOfDirtyQuestions;
        }

        public Question GetNextQuestion()
        {
            if (_questions.Count == 0)
                throw new InvalidOperationException(ErrorNoQuestionsLoaded);

            var question = _questions[_currentQuestion];
            // Wraps around and ignores answered IDs: with 3 questions the indexes go 0, 1, 2, 0.
            _currentQuestion = (_currentQuestion + 1) % _questions.Count;
            return question;
        }

        public IEnumerable<Question> GetAll()
        {
            return _questions;
        }

        public void AnsweredQuestion(long questionId)
        {
            _answredQuestions.Add(questionId);
        }

        private int StoreQuestions(QuestionListResponse questionListResponse)
        {
            return StoreQuestions(questionListResponse.questionResponses);
        }

        public int StoreQuestions(IList<QuestionResponse> questionResponses)
        {
            // Clearing comes first, so a null or empty response leaves no questions and both
            // getters then throw.
            _questions.Clear();
            _currentQuestion = 0;
            if (questionResponses == null || !questionResponses.Any())
                DLog.Warning("No questions received!");
            else
            {
                foreach (var questionResponse in questionResponses)
                    _questions.Add(_questionMapper.Map(questionResponse));

                DLog.InfoFormat("{0} questions received!", _questions.Count);
            }

            return _questions.Count;
        }
    }
}
