using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Game.Wallet;
using DeterministicSimulation;
using Entitas;
using Game.Setup;

namespace Game.MatchTermination
{
    /// <summary>
    /// Ends the match: a win when every enemy has fallen; a loss when the match clock runs out, or
    /// when the questions run out with no extra questions bought. The first result stands. Once it
    /// is set, nothing takes damage any more, and the result is logged.
    /// </summary>
    public sealed class MatchTerminationSystems : Feature
    {
        public MatchTerminationSystems(Contexts contexts, IPlayerRepository playerRepository, IEventLogger eventLogger,
            ISelectedLevelRepository selectedLevelRepository) : base("Match Termination Systems")
        {
            Add(new MatchClockSystem(contexts));
            Add(new TimeUpSystem(contexts));
            Add(new WinWhenEnemiesDefeatedSystem(contexts));
            Add(new OutOfQuestionsSystem(contexts, playerRepository));
            Add(new UnflagDamageableEntitiesSystem(contexts));
            Add(new TrackMatchFinishedSystem(contexts, eventLogger, selectedLevelRepository));
        }

        public static int RemainingSeconds(GameContext gameContext)
        {
            return gameContext.hasRemainingTime ? gameContext.remainingTime.RemainingSeconds : 0;
        }
    }

    /// <summary>
    /// A match with a clock (a RemainingTime) counts it down by the step until the match ends.
    /// </summary>
    public class MatchClockSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext _gameContext;

        public MatchClockSystem(Contexts contexts) : base(contexts.input)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.DeltaTime.Added());
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasDeltaTime && entity.deltaTime.Value > fint.zero;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            if (!_gameContext.hasRemainingTime || _gameContext.hasMatchEnded) return;
            var remaining = _gameContext.remainingTime.RemainingTime;
            foreach (var step in entities) remaining = remaining - step.deltaTime.Value;
            _gameContext.ReplaceRemainingTime(Math.Max(remaining.Ceil().ToInt(), 0), remaining);
        }
    }

    /// <summary>
    /// The match is won when all the enemy's units have fallen.
    /// </summary>
    public class WinWhenEnemiesDefeatedSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _enemies;

        public WinWhenEnemiesDefeatedSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _enemies = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Enemy));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Enemy, GameMatcher.Dying).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDying;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (_gameContext.hasMatchEnded || _enemies.GetEntities().Any(enemy => !enemy.isDying)) return;
            _gameContext.SetMatchEnded(MatchResult.Win, MatchTerminationSystems.RemainingSeconds(_gameContext));
        }
    }

    /// <summary>
    /// When no question is left and no attack is still on its way, the match's offer of extra
    /// questions is made once, if the player has the coins for it: the match pauses until the
    /// player buys or declines. Otherwise the match is lost.
    /// </summary>
    public class OutOfQuestionsSystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly IPlayerRepository _playerRepository;
        private readonly IGroup<GameEntity> _offers;
        private readonly IGroup<GameEntity> _attacksOnTheirWay;

        public OutOfQuestionsSystem(Contexts contexts, IPlayerRepository playerRepository)
        {
            _gameContext = contexts.game;
            _playerRepository = playerRepository;
            _offers = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.ExtraQuestions).NoneOf(GameMatcher.Destroying));
            _attacksOnTheirWay = contexts.game.GetGroup(GameMatcher.AnyOf(GameMatcher.AttackWindUp, GameMatcher.AttackAction));
        }

        public void Execute()
        {
            if (_gameContext.hasMatchEnded || !_gameContext.hasQuestionProgress ||
                _gameContext.questionProgress.RemainingQuestions > 0 || _attacksOnTheirWay.count > 0) return;
            var offer = _offers.count > 0 ? _offers.GetEntities()[0] : null;
            // An offer already made waits for the player's answer.
            if (offer != null && offer.isDisabled) return;
            if (offer != null && Wallet.CanPay(_playerRepository, offer.extraQuestions.CoinCost))
            {
                offer.isDisabled = true;
                offer.isTriggered = true;
                _gameContext.isPaused = true;
                return;
            }
            _gameContext.SetMatchEnded(MatchResult.Lose, MatchTerminationSystems.RemainingSeconds(_gameContext));
        }
    }
}
