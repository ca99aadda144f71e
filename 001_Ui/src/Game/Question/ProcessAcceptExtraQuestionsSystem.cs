/*
 * Reacts to an AcceptExtraQuestions input. It charges the first live offer's coin cost and adds
 * its questions to the game context's question progress. It then marks the offer for destruction
 * and clears the pause that OutOfQuestionsSystem set when it made the offer.
 */
using System.Collections.Generic;
using Domain.UseCase;
using Entitas;

namespace Game.Question
{
    /// <summary>
    /// The player bought the offer: its coins are spent, its questions are added to the remaining
    /// and total counts, the offer is used up and the paused match goes on.
    /// </summary>
    public class ProcessAcceptExtraQuestionsSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext _gameContext;
        private readonly ModifyCoinsUseCase _modifyCoinsUseCase;
        private readonly IGroup<GameEntity> _offers;

        public ProcessAcceptExtraQuestionsSystem(Contexts contexts, ModifyCoinsUseCase modifyCoinsUseCase) : base(contexts.input)
        {
            _gameContext = contexts.game;
            _modifyCoinsUseCase = modifyCoinsUseCase;
            _offers = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.ExtraQuestions).NoneOf(GameMatcher.Destroying));
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.AcceptExtraQuestions.Added());
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isAcceptExtraQuestions;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            // Without a live offer, or once a result stands, nothing is spent. A destroyed offer
            // leaves the group, so a second accept finds it empty and cannot charge twice.
            if (_offers.count == 0 || _gameContext.hasMatchEnded) return;
            var offer = _offers.GetEntities()[0];
            var extraQuestions = offer.extraQuestions;
            _modifyCoinsUseCase.SpendCoins(extraQuestions.CoinCost);
            // Question progress is read without a has-check; OutOfQuestionsSystem only pauses for
            // an offer when progress exists.
            var progress = _gameContext.questionProgress;
            // A negative remaining count is clamped to zero before the extra questions are added:
            // remaining 0, total 10 and an offer of 5 give 5 of 15.
            _gameContext.ReplaceQuestionProgress(System.Math.Max(progress.RemainingQuestions, 0) + extraQuestions.ExtraQuestions,
                progress.TotalQuestions + extraQuestions.ExtraQuestions);
            offer.isDestroying = true;
            _gameContext.isPaused = false;
        }
    }
}
