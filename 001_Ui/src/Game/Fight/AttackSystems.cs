/*
 * Attacks run as a per-weapon state machine. A correct answer gives each free weapon with a valid
 * target an AttackWindUp of zero. Each DeltaTime input advances it by the step times the weapon's
 * attack velocity until it reaches the timing's WindUp; the weapon then switches to AttackCoolDown
 * and strikes. A strike marks the owner AttackReady and creates one delayed attack per target
 * still standing. Cool-down advances the same way, and once no weapon of the unit is busy the unit
 * returns to Idle. AttackReady is removed in cleanup.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Extensions;
using Assets.Scripts.Game.Factory;
using Assets.Scripts.Game.FriendlyUnit;
using Assets.Scripts.Game.Fight.Targeting;
using DeterministicSimulation;
using Entitas;
using Game.Question;
using Game.Range;
using UnitAction = Assets.Scripts.Game.Unit.Action;

namespace Game.Fight
{
    /// <summary>
    /// How units attack. A right answer sends the player's units of the question's category at the
    /// enemy: each weapon picks its targets among those in range, winds up, strikes (the hit lands
    /// after the weapon's travel time) and cools down, at the speed its attack velocity gives.
    /// </summary>
    public sealed class AttackSystems : Feature
    {
        /// <summary>
        /// Wind-up runs before cool-down, so a weapon that strikes in a step gets AttackCoolDown at
        /// zero and is advanced by that same step in AttackCoolDownSystem.
        /// </summary>
        public AttackSystems(Contexts contexts, IEntityFactory entityFactory) : base("Attack Systems")
        {
            Add(new RangeCheckingSystem(contexts, new RangeChecker()));
            Add(new AttackOnCorrectAnswerSystem(contexts, new TargetPrioritizer()));
            Add(new AttackWindUpSystem(contexts));
            Add(new AttackCoolDownSystem(contexts));
            Add(new RemoveAttackReadySystem(contexts));
        }
    }

    /// <summary>
    /// On a right answer, every weapon of the player's units of the question's category that is
    /// free and has a target in range starts winding up against its chosen targets.
    /// </summary>
    public class AttackOnCorrectAnswerSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly ITargetPrioritizer _targetPrioritizer;
        private readonly IGroup<GameEntity> _units;

        public AttackOnCorrectAnswerSystem(Contexts contexts, ITargetPrioritizer targetPrioritizer) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _targetPrioritizer = targetPrioritizer;
            _units = contexts.game.GetGroup(FriendlyUnitMatcher.Active);
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Entitas counts a replaced AnswerQuestion as added again, so each new answer
            // triggers, even on the same entity.
            return context.CreateCollector(GameMatcher.AnswerQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAnswerQuestion && entity.answerQuestion.Result == QuestionResult.Correct;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Without a current question, or after the match has ended, correct answers launch
            // nothing; the category comes from the context, not from the answer entity.
            if (!_gameContext.hasCurrentQuestion || _gameContext.hasMatchEnded) return;
            var category = _gameContext.currentQuestion.Category;
            foreach (var unit in _units.GetEntities().Where(unit => unit.hasWeapons && unit.category.Values.Contains(category)))
            {
                foreach (var weapon in unit.weapons.Weapons)
                {
                    // Weapons with no timing, or already winding up or cooling down, are skipped,
                    // so another right answer never restarts an attack in progress.
                    if (!weapon.hasAttackTiming || weapon.hasAttackWindUp || weapon.hasAttackCoolDown) continue;
                    var targets = ChooseTargets(weapon);
                    // With no valid target, the weapon stays free and the unit's action is left
                    // untouched.
                    if (targets.Count == 0) continue;
                    // Ids are stored rather than entities so that Strike can look them up again
                    // and drop targets that are gone by then.
                    weapon.ReplaceTargets(targets.Select(target => target.id.Id).ToList());
                    weapon.AddAttackWindUp(fint.zero);
                    // Every weapon that starts replaces ChosenWeapon, so with two ready weapons
                    // the unit keeps the later one in its list.
                    unit.ReplaceChosenWeapon(weapon);
                    unit.ReplaceAction(UnitAction.Fight);
                }
            }
        }

        private List<GameEntity> ChooseTargets(GameEntity weapon)
        {
            if (!weapon.hasEntitiesInRange) return new List<GameEntity>();
            // A weapon without TargetType hits only ground units.
            var targetType = weapon.hasTargetType ? weapon.targetType.Type : UnitTargetType.Ground;
            var candidates = weapon.entitiesInRange.Entities.Where(target => IsValidTarget(weapon, target, targetType)).ToList();
            // AffectedTargets caps the count, which defaults to one. With 3 and five candidates,
            // the prioritizer's first three are taken; with fewer candidates than the cap, all of
            // them are taken.
            var count = weapon.hasAffectedTargets ? weapon.affectedTargets.Count : 1;
            return _targetPrioritizer.SortTargets(weapon, candidates).Take(count).ToList();
        }

        private static bool IsValidTarget(GameEntity weapon, GameEntity target, UnitTargetType targetType)
        {
            // A valid target is a unit on the other side that is damageable, not dying, has an id,
            // and can be reached at its altitude.
            return target.isUnit && target.isEnemy != weapon.isEnemy && target.isDamageable && !target.isDying &&
                   target.hasId && CanHit(targetType, target.isFlying);
        }

        public static bool CanHit(UnitTargetType targetType, bool flying)
        {
            // Both hits anything; Flying hits only flying units; Ground, or any other value, hits
            // only non-flying ones.
            return targetType == UnitTargetType.Both || (targetType == UnitTargetType.Flying) == flying;
        }
    }

    /// <summary>
    /// Winds weapons up by the step times their attack speed. A wound-up weapon strikes: its unit
    /// becomes attack-ready against the targets still standing, one attack per target is sent to
    /// land after the weapon's travel time, and the weapon starts cooling down.
    /// </summary>
    public class AttackWindUpSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _windingUp;

        public AttackWindUpSystem(Contexts contexts) : base(contexts.input)
        {
            _gameContext = contexts.game;
            _windingUp = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.AttackWindUp, GameMatcher.AttackTiming));
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            // Each collected DeltaTime entity is one step, so two steps arriving in a frame
            // advance every weapon twice.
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
                foreach (var weapon in _windingUp.GetEntities())
                {
                    // Example: a step of 0.1 at velocity 2 adds 0.2. With WindUp 0.5 the weapon
                    // holds 0.2, then 0.4, and strikes on the third step at 0.6.
                    var time = weapon.attackWindUp.CurrentTime + step.deltaTime.Value * AttackSpeed(weapon);
                    if (time < weapon.attackTiming.WindUp)
                    {
                        weapon.ReplaceAttackWindUp(time);
                        continue;
                    }
                    // The overshoot (0.1 in the example above) is not carried into the cool-down,
                    // which restarts at zero.
                    weapon.RemoveAttackWindUp();
                    weapon.AddAttackCoolDown(fint.zero);
                    // Cool-down is set before Strike, so a strike that finds no owner or no target
                    // still costs the weapon a full cool-down.
                    Strike(weapon);
                }
            }
        }

        public static fint AttackSpeed(GameEntity weapon)
        {
            return weapon.hasAttackVelocity ? weapon.attackVelocity.Value : fint.one;
        }

        private void Strike(GameEntity weapon)
        {
            var unit = weapon.hasOwner ? _gameContext.GetEntityWithId(weapon.owner.Id) : null;
            // A missing or dying owner, or an ended match, cancels the strike without notice.
            if (unit == null || unit.isDying || _gameContext.hasMatchEnded) return;
            // Targets chosen when the wind-up started are looked up again; those destroyed, no
            // longer damageable or dying are dropped.
            var targets = weapon.targets.TargetIds.Select(_gameContext.GetEntityWithId)
                .Where(target => target != null && target.isDamageable && !target.isDying).ToList();
            if (targets.Count == 0) return;
            // Replace, not Add: when two weapons strike in one frame, the unit is left with the
            // later weapon and its targets.
            unit.ReplaceAttackReady(targets, weapon);
            var damage = weapon.hasDamage ? weapon.damage.Value : weapon.baseDamage.Value;
            // With no AttackDelay the delay is zero, so ApplyAttackActionSystem lands the hit on
            // its next step.
            var delay = weapon.hasAttackDelay ? weapon.attackDelay.Value : fint.zero;
            var targetType = weapon.hasTargetType ? weapon.targetType.Type : UnitTargetType.Ground;
            // The attack type falls back from the weapon to the unit, then to Slash.
            var attackType = weapon.hasAttackType ? weapon.attackType.Type : unit.hasAttackType ? unit.attackType.Type : Model.AttackType.Slash;
            foreach (var target in targets)
            {
                // Each target gets its own attack carrying the full damage; the damage is not
                // split.
                _gameContext.CreateAttack(target.id.Id, damage, delay, targetType, attackType);
            }
            if (unit.hasUnitView) _gameContext.PlaySound(unit.unitView.View.GetAttackSoundId(weapon.weapon.Code));
        }
    }

    /// <summary>
    /// Cools weapons down by the step times their attack speed; a cooled weapon is free again, and
    /// a unit with no weapon busy goes back to idle.
    /// </summary>
    public class AttackCoolDownSystem : ReactiveSystem<InputEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _coolingDown;

        public AttackCoolDownSystem(Contexts contexts) : base(contexts.input)
        {
            _gameContext = contexts.game;
            _coolingDown = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.AttackCoolDown, GameMatcher.AttackTiming));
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
                foreach (var weapon in _coolingDown.GetEntities())
                {
                    // The same speed scales the cool-down: at velocity 2, a CoolDown of 1 passes
                    // in half a second of steps.
                    var time = weapon.attackCoolDown.CurrentTime + step.deltaTime.Value * AttackWindUpSystem.AttackSpeed(weapon);
                    if (time < weapon.attackTiming.CoolDown)
                    {
                        weapon.ReplaceAttackCoolDown(time);
                        continue;
                    }
                    weapon.RemoveAttackCoolDown();
                    if (weapon.hasTargets) weapon.RemoveTargets();
                    FreeUnit(weapon);
                }
            }
        }

        private void FreeUnit(GameEntity weapon)
        {
            var unit = weapon.hasOwner ? _gameContext.GetEntityWithId(weapon.owner.Id) : null;
            // The unit stays in Fight while any weapon still winds up or cools down; only the last
            // weapon to finish frees it.
            if (unit == null || !unit.hasWeapons || unit.weapons.Weapons.Any(other => other.hasAttackWindUp || other.hasAttackCoolDown)) return;
            if (unit.hasChosenWeapon) unit.RemoveChosenWeapon();
            // A dying unit keeps its action instead of going back to Idle.
            if (!unit.isDying) unit.ReplaceAction(UnitAction.Idle);
        }
    }

    /// <summary>
    /// An attack-ready state lasts one frame: the systems that fire projectiles and trigger
    /// on-attack effects react to it in that frame.
    /// </summary>
    public class RemoveAttackReadySystem : ICleanupSystem
    {
        private readonly IGroup<GameEntity> _attackReady;

        public RemoveAttackReadySystem(Contexts contexts)
        {
            _attackReady = contexts.game.GetGroup(GameMatcher.AttackReady);
        }

        public void Cleanup()
        {
            // This runs in cleanup, after the frame's execute systems, so each one placed after
            // the strike sees AttackReady once.
            foreach (var unit in _attackReady.GetEntities()) unit.RemoveAttackReady();
        }
    }
}
