/*
 * When an AnswerQuestion component with a Correct result is added, reports a correct answer in the
 * current question's category to the mission tracker. It then requests a mission progress refresh.
 */
using System.Collections.Generic;
using Assets.Scripts.Extensions;
using Domain.Mapper;
using Entitas;
using Game.Question;
using Mission.Domain.Service;

namespace Game.Mission
{
    public class TrackCorrectAnswerSystem : ReactiveSystem<GameEntity>
    {
        readonly MissionEventsTracker _missionEventsTracker;
        readonly IGroup<GameEntity> _currentQuestionGroup;
        readonly GameContext _gameContext;

        public TrackCorrectAnswerSystem(Contexts contexts, MissionEventsTracker missionEventsTracker) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _missionEventsTracker = missionEventsTracker;
            _currentQuestionGroup = contexts.game.GetGroup((GameMatcher.CurrentQuestion));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AnswerQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // The collector catches every added AnswerQuestion, so the result is checked here to
            // drop incorrect answers.
            return entity.hasAnswerQuestion && entity.answerQuestion.Result == QuestionResult.Correct;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(Track);
        }

        void Track(GameEntity entity)
        {
            // GetSingleEntity returns null when the group is empty and throws when it holds more
            // than one entity. Without a current question, nothing is reported or refreshed.
            GameEntity currentQuestion = _currentQuestionGroup.GetSingleEntity();
            if (currentQuestion != null)
            {
                // The question's Category string is turned into a Domain.Model.CategoryTypes value
                // through EnumParser before being reported.
                _missionEventsTracker.QuestionAnswered(EnumParser<Domain.Model.CategoryTypes>.EnumParseIgnoreCase(currentQuestion.currentQuestion.Category));
                _gameContext.RefreshMissionProgress();
            }
        }
    }
}
