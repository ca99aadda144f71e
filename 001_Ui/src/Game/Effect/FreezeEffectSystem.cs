/*
 * When a freeze effect is triggered, its side comes from its owner: an owner that is not an enemy,
 * or no owner at all, means every non-dying enemy unit with an id is frozen, otherwise every such
 * player unit. Each firing gives each of those units a new freeze entity of its own.
 */
using System.Collections.Generic;
using Assets.Scripts.Constants;
using DeterministicSimulation;
using Entitas;

namespace Game.Effect
{
    /// <summary>
    /// A fired freeze effect freezes every unit of the other side for its duration: each gets an
    /// effect that stops its movement, its attacks and its animation, shown over it, and that
    /// wears off by age.
    /// </summary>
    public class FreezeEffectSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _units;

        public FreezeEffectSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _units = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Id).NoneOf(GameMatcher.Dying));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.FreezeEffect, GameMatcher.Triggered).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasFreezeEffect && entity.isTriggered;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var effect in entities)
            {
                var owner = effect.hasOwner ? _gameContext.GetEntityWithId(effect.owner.Id) : null;
                var enemySide = owner == null || !owner.isEnemy;
                foreach (var unit in _units.GetEntities())
                {
                    if (unit.isEnemy == enemySide) Freeze(unit, effect.freezeEffect.Duration);
                }
            }
        }

        private void Freeze(GameEntity unit, fint duration)
        {
            // Owning the freeze by the unit lets EffectMultipliers, for its weapons, and
            // ApplyAnimationSpeedMultiplierSystem find it among the unit's effects, and lets
            // OwnedEntitiesDestroyingSystem remove it when the unit is destroyed.
            var frozen = _gameContext.CreateEntity();
            frozen.AddOwner(unit.id.Id);
            // Zero factors turn each product to zero; for example an attack speed of 1 times 0.5
            // times 0 is 0.
            frozen.AddVelocityMultiplier(fint.zero);
            frozen.AddAttackVelocityMultiplier(fint.zero);
            frozen.AddAnimationSpeedMultiplier(0f);
            frozen.AddAge(fint.zero);
            frozen.AddMaxAge(duration);
            frozen.AddResource(ResourcePaths.FrozenEffect);
            frozen.AddParent(unit.id.Id);
        }
    }
}
