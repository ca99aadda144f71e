/*
 * Keeps the animator's KnockedOut bool equal to the unit's Disabled flag each time that flag
 * changes or an animator first arrives.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Unit
{
    /// <summary>
    /// Plays a unit's knocked-out pose while it is knocked out.
    /// </summary>
    public class RenderKnockedOutUnitAnimationSystem : ReactiveSystem<GameEntity>
    {
        private const string KnockedOutFlag = "KnockedOut";

        public RenderKnockedOutUnitAnimationSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Reacting to a new Animator covers a unit whose view loads after it was disabled, so
            // the pose still shows.
            return context.CreateCollector(GameMatcher.Disabled.AddedOrRemoved(), GameMatcher.Animator.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isUnit && entity.hasAnimator;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(unit => unit.animator.Animator.SetBool(KnockedOutFlag, unit.isDisabled));
        }
    }
}
