/*
 * Sends one GameFinished analytics event when a MatchEnded component is added. The event carries
 * three string properties: the selected level, how many questions were answered and the match
 * result.
 */
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Model;
using Entitas;
using Game.Question;
using Game.Setup;

namespace Game.MatchTermination
{
	public class TrackMatchFinishedSystem : ReactiveSystem<GameEntity>
	{
		readonly IEventLogger _eventLogger;
		readonly ISelectedLevelRepository _selectedLevelRepository;
		readonly GameContext _gameContext;

		public TrackMatchFinishedSystem(Contexts contexts, IEventLogger eventLogger, ISelectedLevelRepository selectedLevelRepository) : base(contexts.game)
		{
			_gameContext = contexts.game;
			_eventLogger = eventLogger;
			_selectedLevelRepository = selectedLevelRepository;
		}

		protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
		{
			return context.CreateCollector(GameMatcher.MatchEnded.Added());
		}

		protected override bool Filter(GameEntity entity)
		{
			return entity.hasMatchEnded;
		}

		protected override void Execute(List<GameEntity> entities)
		{
			// Data comes from unique context components, not from the collected entities, so one
			// event is logged per Execute.
			LogMatchFinished();
		}

		void LogMatchFinished()
		{
			// Requires both the questionProgress and matchEnded unique components to be present on
			// the context.
			var questionProgress = _gameContext.questionProgress;
			MatchEndedComponent matchEndedEntity = _gameContext.matchEnded;

			MatchResult matchResult = matchEndedEntity.MatchResult;
			// Answered count is total minus remaining: 10 total with 3 remaining gives 7.
			int numberOfAnsweredQuestions = questionProgress.TotalQuestions - questionProgress.RemainingQuestions;

			IDictionary<string, object> properties = new Dictionary<string, object>();
			// Property keys are the enum member names turned to strings; every value is sent as a
			// string.
			properties.Add(UserPropertyName.Level.ToString(), _selectedLevelRepository.GetLevel().ToString());
			properties.Add(EventName.QuantityAnsweredQuestions.ToString(), numberOfAnsweredQuestions.ToString());
			properties.Add(EventName.MatchResult.ToString(), matchResult.ToString());

			_eventLogger.LogEventWithData(EventName.GameFinished, properties);
		}
	}
}
