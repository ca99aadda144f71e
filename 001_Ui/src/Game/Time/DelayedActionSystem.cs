/*
 * On each DeltaTime input, subtracts the step from every entity's DelayedAction delay and keeps
 * the remainder. Once the remainder is zero or below, it removes the component, marks the entity
 * for destruction and calls the action with the game context.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using Entitas;

namespace Game.Time
{
    /// <summary>
    /// Counts every delayed action down by the step; when it reaches zero the action runs once
    /// against the game context and its entity is destroyed.
    /// </summary>
    public class DelayedActionSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _delayedActions;

        public DelayedActionSystem(Contexts contexts) : base(contexts.input)
        {
            _gameContext = contexts.game;
            _delayedActions = contexts.game.GetGroup(GameMatcher.DelayedAction);
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.DeltaTime.Added());
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasDeltaTime;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var step in entities)
            {
                // With several steps in one batch, each pass reads the group again, so an action
                // fired on an earlier step is not seen twice.
                foreach (var entity in _delayedActions.GetEntities())
                {
                    var delay = entity.delayedAction.Delay - step.deltaTime.Value;
                    // A delay of 0.5 with a step of 0.2 becomes 0.3; with a step of 0.6 it reaches
                    // -0.1 and fires, and the overshoot is dropped. A zero step, as while paused,
                    // still fires a delay already at zero.
                    if (delay > fint.zero)
                    {
                        entity.ReplaceDelayedAction(delay, entity.delayedAction.Action);
                        continue;
                    }
                    var action = entity.delayedAction.Action;
                    // The component is removed before the action runs, so the action no longer
                    // finds this entity among the delayed actions.
                    entity.RemoveDelayedAction();
                    entity.isDestroying = true;
                    action(_gameContext);
                }
            }
        }
    }
}
