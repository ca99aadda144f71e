/*
 * Removes the HealthBar component from every entity in the health bar group when a MatchEnded
 * component is added, and again when the systems are torn down. Both paths share RemoveHealthBars.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.MatchTermination
{
    public class RemoveAllHealthBarsOnMatchFinishSystem : ReactiveSystem<GameEntity>, ITearDownSystem
    {
        readonly IGroup<GameEntity> _healthBarGroup;

        public RemoveAllHealthBarsOnMatchFinishSystem(Contexts contexts) : base(contexts.game)
        {
            _healthBarGroup = contexts.game.GetGroup(GameMatcher.HealthBar);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.MatchEnded.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasMatchEnded;
        }

        /// <summary>
        /// The triggering entities are not used; one call clears all health bars however many were
        /// collected.
        /// </summary>
        protected override void Execute(List<GameEntity> entities)
        {
            RemoveHealthBars();
        }

        public void TearDown()
        {
            RemoveHealthBars();
        }

        void RemoveHealthBars()
        {
            // GetEntities gives an array snapshot, which matters because removing HealthBar takes
            // each entity out of the group during the loop.
            foreach (var healthBarEntity in _healthBarGroup.GetEntities())
            {
                healthBarEntity.RemoveHealthBar();
            }
        }
    }
}
