using System;
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Extensions;
using DeterministicSimulation;
using Entitas;
using Game.Fight;

namespace Game.Health
{
    /// <summary>
    /// Lands the damage: attacks once their delay (the projectile's travel) has passed, splash
    /// damage around a point, and damage to all the units of a side.
    /// </summary>
    public sealed class DamageApplyingSystems : Feature
    {
        public DamageApplyingSystems(Contexts contexts) : base("Damage Applying Systems")
        {
            Add(new ApplyAttackActionSystem(contexts));
            Add(new ApplyAreaDamageSystem(contexts));
            Add(new ApplyDamageToAllUnitsSystem(contexts));
            Add(new RemoveDamagedSystem(contexts));
        }

        /// <summary>
        /// Takes the damage off a damageable, living victim the attack can hit, and marks the hit:
        /// the victim is Damaged for the frame, a DamageAction records it for the frame, and a hit
        /// effect shows on the victim.
        /// </summary>
        public static void Damage(GameContext gameContext, GameEntity victim, int damage, UnitTargetType targetType,
            Model.AttackType attackType)
        {
            if (victim == null || !victim.isDamageable || !victim.hasHealth || victim.isDying ||
                !AttackOnCorrectAnswerSystem.CanHit(targetType, victim.isFlying)) return;
            var health = victim.health;
            victim.ReplaceHealth(Math.Max(health.Value - damage, 0), health.MaxHealth);
            victim.isDamaged = true;
            var damageAction = gameContext.CreateEntity();
            damageAction.AddDamageAction(damage, victim);
            damageAction.isDestroying = true;
            var hitEffect = gameContext.CreateAttackEffect(attackType, victim);
            if (victim.hasId) hitEffect.AddParent(victim.id.Id);
            if (victim.hasUnitView) gameContext.PlaySound(victim.unitView.View.GetDamageSoundId());
        }
    }

    /// <summary>
    /// Counts each attack's delay down by the step; at zero the attack hits its target and is done.
    /// </summary>
    public class ApplyAttackActionSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _attacks;

        public ApplyAttackActionSystem(Contexts contexts) : base(contexts.input)
        {
            _gameContext = contexts.game;
            _attacks = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.AttackAction).NoneOf(GameMatcher.Destroying));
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
                foreach (var attackEntity in _attacks.GetEntities())
                {
                    var attack = attackEntity.attackAction;
                    var delay = attack.Delay - step.deltaTime.Value;
                    if (delay > fint.zero)
                    {
                        attackEntity.ReplaceAttackAction(delay, attack.Damage, attack.AffectedTargetType, attack.TargetId);
                        continue;
                    }
                    attackEntity.isDestroying = true;
                    var attackType = attackEntity.hasAttackType ? attackEntity.attackType.Type : Model.AttackType.Slash;
                    DamageApplyingSystems.Damage(_gameContext, _gameContext.GetEntityWithId(attack.TargetId), attack.Damage,
                        attack.AffectedTargetType, attackType);
                }
            }
        }
    }

    /// <summary>
    /// Splash damage hits every unit of the other side whose body is within its radius.
    /// </summary>
    public class ApplyAreaDamageSystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _areaDamages;
        private readonly IGroup<GameEntity> _units;

        public ApplyAreaDamageSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _areaDamages = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.AreaDamage).NoneOf(GameMatcher.Destroying));
            _units = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Position));
        }

        public void Execute()
        {
            foreach (var areaEntity in _areaDamages.GetEntities())
            {
                var area = areaEntity.areaDamage;
                areaEntity.isDestroying = true;
                foreach (var unit in _units.GetEntities())
                {
                    var reach = area.Radius + (unit.hasSize ? unit.size.Size * fint.half : fint.zero);
                    var distance = unit.position.Value - area.Position;
                    if (unit.isEnemy == areaEntity.isEnemy || distance > reach || fint.zero - distance > reach) continue;
                    DamageApplyingSystems.Damage(_gameContext, unit, area.Damage, area.AffectedUnitType, Model.AttackType.BombExplosion);
                }
            }
        }
    }

    /// <summary>
    /// Damage to all units hits every unit of the other side.
    /// </summary>
    public class ApplyDamageToAllUnitsSystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _damages;
        private readonly IGroup<GameEntity> _units;

        public ApplyDamageToAllUnitsSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _damages = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.DamageAllUnits).NoneOf(GameMatcher.Destroying));
            _units = contexts.game.GetGroup(GameMatcher.Unit);
        }

        public void Execute()
        {
            foreach (var damageEntity in _damages.GetEntities())
            {
                var damage = damageEntity.damageAllUnits;
                damageEntity.isDestroying = true;
                foreach (var unit in _units.GetEntities())
                {
                    if (unit.isEnemy == damageEntity.isEnemy) continue;
                    DamageApplyingSystems.Damage(_gameContext, unit, damage.Damage, damage.AffectedUnitType, Model.AttackType.Smash);
                }
            }
        }
    }

    /// <summary>
    /// Damaged marks a hit for one frame only.
    /// </summary>
    public class RemoveDamagedSystem : ICleanupSystem
    {
        private readonly IGroup<GameEntity> _damaged;

        public RemoveDamagedSystem(Contexts contexts)
        {
            _damaged = contexts.game.GetGroup(GameMatcher.Damaged);
        }

        public void Cleanup()
        {
            foreach (var entity in _damaged.GetEntities()) entity.isDamaged = false;
        }
    }
}
