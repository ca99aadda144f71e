/*
 * Groups three Entitas reactive systems that push game entity state into Unity Animator
 * components. Each system collects entities when they enter a matching component group and applies
 * that state on its next execute. Trigger and flag entities act on another entity found by their
 * Owner id. The action and speed systems write to the entity's own Animator.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Animation
{
    /// <summary>
    /// Drives the units' animators: a fired animation trigger or animator flag plays on its owner,
    /// the unit's action (idle, fight, dead) sets its Action parameter, and a unit whose animation
    /// speed is zero (frozen) stops animating.
    /// </summary>
    public sealed class AnimationSystems : Feature
    {
        public AnimationSystems(Contexts contexts) : base("Animation Systems")
        {
            // The feature executes its systems in the order they are added here.
            Add(new PlayTriggeredAnimationSystem(contexts));
            Add(new RenderActionAnimationSystem(contexts));
            Add(new RenderAnimationSpeedSystem(contexts));
        }
    }

    public class PlayTriggeredAnimationSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;

        public PlayTriggeredAnimationSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Triggered, GameMatcher.Owner)
                .AnyOf(GameMatcher.AnimationTrigger, GameMatcher.AnimatorFlag).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Filter checks again at execute time, because the entity may have lost Triggered or
            // Owner after it was collected.
            return entity.isTriggered && entity.hasOwner;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Owner holds only an id, which is resolved through the context. An owner that is
                // gone or has no Animator is skipped without any warning.
                var owner = _gameContext.GetEntityWithId(entity.owner.Id);
                if (owner == null || !owner.hasAnimator) continue;
                if (entity.hasAnimationTrigger) owner.animator.Animator.SetTrigger(entity.animationTrigger.Name);
                // This system only ever sets a flag to true; it never clears one.
                if (entity.hasAnimatorFlag) owner.animator.Animator.SetBool(entity.animatorFlag.Value, true);
            }
        }
    }

    public class RenderActionAnimationSystem : ReactiveSystem<GameEntity>
    {
        private const string ActionParameter = "Action";

        public RenderActionAnimationSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Action, GameMatcher.Animator).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAction && entity.hasAnimator;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // The Action enum is passed as its integer value, so the Animator's integer parameter
            // "Action" must use the same numbering as the enum.
            entities.ForEach(entity => entity.animator.Animator.SetInteger(ActionParameter, (int) entity.action.Action));
        }
    }

    public class RenderAnimationSpeedSystem : ReactiveSystem<GameEntity>
    {
        public RenderAnimationSpeedSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.AnimationSpeed, GameMatcher.Animator).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAnimationSpeed && entity.hasAnimator;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // The speed only switches the Animator on or off and its size is never applied: 0.5
            // and 2 both leave it enabled, while 0 or a negative value disables it.
            entities.ForEach(entity => entity.animator.Animator.enabled = entity.animationSpeed.Speed > 0f);
        }
    }
}
