/*
 * Adds each incoming delta time to the Age of every game entity that has one. The trigger is the
 * DeltaTime entities created in the input context. AgeComponent and MaxAgeComponent are the
 * game-context data involved, and this system only ever updates Age.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using Entitas;
using UnityEngine;

namespace Assets.Scripts.Game.Age
{
    [Game]
    public sealed class AgeComponent : IComponent
    {
        public fint Age;
    }

    [Game]
    public sealed class MaxAgeComponent : IComponent
    {
        public fint MaxAge;   
    }

    public class AgingSystem : ReactiveSystem<InputEntity>
    {
        private readonly IGroup<GameEntity> _ages;

        public AgingSystem(Contexts contexts) : base(contexts.input)
        {
            _ages = contexts.game.GetGroup(GameMatcher.Age);
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            // Reacts only when a DeltaTime component is added, so each new delta-time entity
            // triggers one aging pass.
            return context.CreateCollector(InputMatcher.DeltaTime.Added());
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasDeltaTime;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (InputEntity deltaTimeEntity in entities)
                Age(deltaTimeEntity.deltaTime.Value);
        }

        private void Age(fint amount)
        {
            // When several delta-time entities arrive in one batch, every age receives each amount
            // in turn. For example, 0.1 and 0.2 add 0.3 in total.
            foreach (GameEntity entity in _ages.GetEntities())
            {
                entity.ReplaceAge(entity.age.Age + amount);
            }
        }
    }
}
