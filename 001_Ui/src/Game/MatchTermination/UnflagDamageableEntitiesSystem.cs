/*
 * Clears the Damageable flag on every damageable entity once a MatchEnded component is added.
 * After that, no entity in the game context carries the flag.
 */
using System.Collections.Generic;
using Assets.Scripts.Utils;
using Entitas;

namespace Game.MatchTermination
{
    public class UnflagDamageableEntitiesSystem : ReactiveSystem<GameEntity>
    {
        readonly IGroup<GameEntity> _damageableGroup;

        public UnflagDamageableEntitiesSystem(Contexts contexts) : base(contexts.game)
        {
            _damageableGroup = contexts.game.GetGroup(GameMatcher.Damageable);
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
            // The collected entities are not used; one call clears the whole group.
            UnflagDamageableEntities();
        }

        void UnflagDamageableEntities()
        {
            // The array is taken before the loop because clearing the flag removes each entity
            // from the group.
            var damageableEntities = _damageableGroup.GetEntities();
            Collections.ForEach(damageableEntities, damageableEntity =>
			{
				damageableEntity.isDamageable = false;
			});
        }
    }
}
