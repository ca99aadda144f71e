/*
 * When an entity gains BaseDamage, Radius and Triggered, has an owner and has no Weapon, one
 * splash damage is created at the owner's position with the aura's radius, lane zero, a target
 * type that defaults to both, and the owner's isEnemy flag.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Game.Factory;
using Entitas;

namespace Game.Effect
{
    /// <summary>
    /// A fired aura (an effect with damage and a radius, fired every period) deals its damage to
    /// the other side's units around its unit.
    /// </summary>
    public class DamagingAuraEffectSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IEntityFactory _entityFactory;

        public DamagingAuraEffectSystem(Contexts contexts, IEntityFactory entityFactory) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _entityFactory = entityFactory;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.BaseDamage, GameMatcher.Radius, GameMatcher.Triggered).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Entities with a Weapon component are left out here, even if they also carry a
            // radius.
            return entity.isTriggered && entity.hasBaseDamage && entity.hasRadius && entity.hasOwner && !entity.hasWeapon;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var aura in entities)
            {
                var owner = _gameContext.GetEntityWithId(aura.owner.Id);
                // An aura whose owner is missing, has no position or is dying fires without any
                // effect.
                if (owner == null || !owner.hasPosition || owner.isDying) continue;
                var targetType = aura.hasTargetType ? aura.targetType.Type : UnitTargetType.Both;
                // Damage, when present, wins over BaseDamage; for example Damage 12 with
                // BaseDamage 10 deals 12.
                var damage = aura.hasDamage ? aura.damage.Value : aura.baseDamage.Value;
                _entityFactory.CreateSplashDamage(damage, owner.position.Value, aura.radius.Value, 0, targetType, owner.isEnemy);
            }
        }
    }
}
