/*
 * Clears the unique SecondChanceActive flag whenever a new current question is added, so a second
 * chance raised by SecondChancePowerUpSystem ends when the next question arrives. It runs once per
 * batch, however many entities were collected.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.PowerUp.SecondChance
{
    public class ResetSecondChanceSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public ResetSecondChanceSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.CurrentQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCurrentQuestion;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            _gameContext.isSecondChanceActive = false;
        }
    }
}
