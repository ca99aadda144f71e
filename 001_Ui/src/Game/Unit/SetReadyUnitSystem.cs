using System.Collections.Generic;
using Assets.Scripts.Game.FriendlyUnit;
using Entitas;

namespace Game.Unit
{
    /// <summary>
    /// When the current question is ready (its answers are shown), the player's units that can
    /// answer its category and are not knocked out become ready.
    /// </summary>
    public class SetReadyUnitSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _units;

        public SetReadyUnitSystem(Contexts contexts) : base(contexts.game)
        {
            _units = contexts.game.GetGroup(FriendlyUnitMatcher.Active);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.CurrentQuestion, GameMatcher.Ready).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCurrentQuestion && entity.isReady;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var category = entities[0].currentQuestion.Category;
            foreach (var unit in _units.GetEntities())
            {
                if (unit.category.Values.Contains(category)) unit.isReady = true;
            }
        }
    }
}
