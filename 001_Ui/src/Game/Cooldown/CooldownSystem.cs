/*
 * Counts cooldowns down with the frame time. Each DeltaTime entity added to the input context
 * reduces the Cooldown of every game entity that has no FrozenTime. The component is removed once
 * its value reaches zero or below.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using Entitas;
using Game.Inputs;

namespace Game.Cooldown
{
    public class CooldownSystem : ReactiveSystem<InputEntity>
    {
        readonly IGroup<GameEntity> _cooldowns;

        public CooldownSystem(Contexts contexts) : base(contexts.input)
        {
            _cooldowns = contexts.game.GetGroup(GameMatcher.Cooldown);
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.DeltaTime, GroupEvent.Added);
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasDeltaTime;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            // Each collected DeltaTime entity is applied separately, so two in one batch subtract
            // both values.
            entities.ForEach(ProcessStep);
        }

        private void ProcessStep(InputEntity stepEntity)
        {
            foreach (GameEntity entity in _cooldowns.GetEntities())
            {
                if (!entity.hasFrozenTime)
                {
                    ProcessCooldown(entity, stepEntity.deltaTime.Value);
                }
            }
        }

        private void ProcessCooldown(GameEntity cooldown, fint deltaTime)
        {
            var cooldownValue = cooldown.cooldown.Value;

            fint newRemainingTime = cooldownValue - deltaTime;

            // For example, a cooldown of 0.5 with delta 0.3 becomes 0.2. With a delta of 0.5 or
            // more it is removed rather than stored at zero or below, which also drops the entity
            // from the cooldown group.
            if (newRemainingTime <= fint.zero)
            {
                cooldown.RemoveCooldown();
            }
            else
            {
                cooldown.ReplaceCooldown(newRemainingTime);
            }
        }
    }
}
