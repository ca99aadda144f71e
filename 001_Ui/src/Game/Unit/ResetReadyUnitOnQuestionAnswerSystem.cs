/*
 * Clears Ready from every unit in the Unit-and-Ready group whenever an AnswerQuestion component is
 * added, whatever the answer's result.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Unit
{
    /// <summary>
    /// Once the question is answered, no unit is ready any more.
    /// </summary>
    public class ResetReadyUnitOnQuestionAnswerSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _readyUnits;

        public ResetReadyUnitOnQuestionAnswerSystem(Contexts contexts) : base(contexts.game)
        {
            _readyUnits = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Ready));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AnswerQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAnswerQuestion;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // GetEntities gives an array taken before the loop, so clearing Ready, which drops the
            // unit from the group, does not disturb the iteration.
            foreach (var unit in _readyUnits.GetEntities()) unit.isReady = false;
        }
    }
}
