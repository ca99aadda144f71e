/*
 * Reacts to a RejectExtraQuestions input by unpausing the match and, unless a result already
 * stands, ending it as a loss with the clock's whole seconds left.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using Entitas;

namespace Game.Question
{
    /// <summary>
    /// The player turned the offer down with no questions left: the match is lost.
    /// </summary>
    public class ProcessRejectExtraQuestions : ReactiveSystem<InputEntity>
    {
        private readonly GameContext _gameContext;

        public ProcessRejectExtraQuestions(Contexts contexts) : base(contexts.input)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.RejectExtraQuestions.Added());
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isRejectExtraQuestions;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            // The pause is lifted before the ended check, so the pause set with the offer is
            // cleared in either case.
            _gameContext.isPaused = false;
            if (_gameContext.hasMatchEnded) return;
            // A match without a clock records zero seconds.
            var remainingSeconds = _gameContext.hasRemainingTime ? _gameContext.remainingTime.RemainingSeconds : 0;
            _gameContext.SetMatchEnded(MatchResult.Lose, remainingSeconds);
        }
    }
}
