/*
 * Ends the match as a loss when a RemainingTime component is added whose value is zero or below.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using DeterministicSimulation;
using Entitas;

namespace Game.MatchTermination
{
    public class TimeUpSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext _gameContext;

        public TimeUpSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.RemainingTime.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasRemainingTime;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Once a result is set, a later timeout leaves it unchanged, so a match already
            // decided elsewhere is not turned into a loss.
            if (_gameContext.hasMatchEnded)
            {
                return;
            }

            foreach (var gameEntity in entities)
            {
                // Exactly zero counts as time up, as do negative values from overshooting the last
                // tick.
                if (gameEntity.remainingTime.RemainingTime <= fint.zero)
                {
                    // The result goes onto the game context as Lose, with 0 as the second
                    // argument.
                    _gameContext.SetMatchEnded(MatchResult.Lose, 0);
                }
            }
        }
    }
}
