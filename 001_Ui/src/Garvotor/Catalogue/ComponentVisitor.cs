/*
 * Builds one GameEntity from catalogue attributes by double dispatch. Start creates an empty
 * entity from the GameContext, and each attribute's Accept then calls the matching Visit here.
 * Visit methods add components or flags to that same entity, and all of them return it; GetResult
 * hands it back afterwards. The entity lives in the _result field, so calls must go Start, then
 * Visits, then GetResult, and one instance builds one entity at a time.
 */
using Assets.Scripts.Domain.Model;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue
{
    public class ComponentVisitor : IAttributeVisitor<GameEntity>
    {
        private readonly GameContext _gameContext;
        /// <summary>
        /// Entity under construction; it is null until Start runs, so a Visit before Start
        /// dereferences null.
        /// </summary>
        private GameEntity _result;

        public ComponentVisitor(GameContext gameContext)
        {
            _gameContext = gameContext;
        }

        public void Start()
        {
            // Each call replaces _result, so GetResult afterwards returns only the newest entity.
            _result = _gameContext.CreateEntity();
        }

        public GameEntity GetResult()
        {
            return _result;
        }

        public GameEntity Visit(Health health)
        {
            // The same value fills both arguments, so Health 100 yields AddHealth(100, 100).
            _result.AddHealth(health.Value, health.Value);
            return _result;
        }

        public GameEntity Visit(Period period)
        {
            _result.AddPeriod(period.Value);
            return _result;
        }

        public GameEntity Visit(SpawnUnit spawnUnit)
        {
            // spawnUnit.Code resolves to SpawnUnit's own field, which hides the inherited
            // Attribute.Code lookup key. The unit code is therefore forwarded, not the attribute's
            // catalogue code.
            _result.AddSpawnUnitEffect(
                spawnUnit.Code,
                spawnUnit.Quantity,
                spawnUnit.Level,
                spawnUnit.Offset);
            return _result;
        }

        public GameEntity Visit(Radius radius)
        {
            _result.AddRadius(radius.Value);
            return _result;
        }

        public GameEntity Visit(Damage damage)
        {
            // Damage feeds the base damage and Velocity the base velocity; the two multiplier
            // attributes are added as separate components.
            _result.AddBaseDamage(damage.Value);
            return _result;
        }

        public GameEntity Visit(Velocity velocity)
        {
            _result.AddBaseVelocity(velocity.Value);
            return _result;
        }

        public GameEntity Visit(AttackTiming attackTiming)
        {
            _result.AddAttackTiming(attackTiming.Windup, attackTiming.Cooldown);
            return _result;
        }

        public GameEntity Visit(Charges charges)
        {
            _result.AddCharges(charges.Value);
            return _result;
        }

        public GameEntity Visit(VelocityMultiplier velocityMultiplier)
        {
            _result.AddVelocityMultiplier(velocityMultiplier.Value);
            return _result;
        }

        public GameEntity Visit(DamageMultiplier damageMultiplier)
        {
            _result.AddDamageMultiplier(damageMultiplier.Value);
            return _result;
        }

        public GameEntity Visit(Duration duration)
        {
            return _result;
        }

        public GameEntity Visit(AffectedTargets affectedTargets)
        {
            _result.AddAffectedTargets(affectedTargets.Value);
            return _result;
        }

        public GameEntity Visit(FreezeDuration freezeDuration)
        {
            _result.AddFreezeEffect(freezeDuration.Value);
            return _result;
        }

        public GameEntity Visit(Quantity quantity)
        {
            return _result;
        }

        public GameEntity Visit(Transport transport)
        {
            // Only Flying sets the flag; any other transport type writes false, overwriting a true
            // that was set earlier.
            _result.isFlying = transport.Value == UnitTransportType.Flying;
            return _result;
        }

        public GameEntity Visit(Target target)
        {
            _result.AddTargetType(target.Value);
            return _result;
        }

        public GameEntity Visit(Range range)
        {
            _result.AddRange(range.Value);
            return _result;
        }

        public GameEntity Visit(TargetPriority targetPriority)
        {
            _result.AddTargetPriority(targetPriority.Value);
            return _result;
        }

        public GameEntity Visit(ProjectileTravelTime projectileTravelTime)
        {
            // Travel time is recorded under the attack-delay component, not under one named after
            // the attribute.
            _result.AddAttackDelay(projectileTravelTime.Value);
            return _result;
        }

        public GameEntity Visit(OnDeath onDeath)
        {
            // OnDeath and OnAttack assign rather than set true, so a false value clears a flag
            // that an earlier attribute set.
            _result.isOnDeathEffect = onDeath.Value;
            return _result;
        }

        public GameEntity Visit(OnAttack onAttack)
        {
            _result.isOnAttackEffect = onAttack.Value;
            return _result;
        }

        public GameEntity Visit(Placement placement)
        {
            return _result;
        }

        public GameEntity Visit(SpawnOffset spawnOffset)
        {
            return _result;
        }

        public GameEntity Visit(SoundId soundId)
        {
            _result.AddSoundTrigger(soundId.Value);
            return _result;
        }

        public GameEntity Visit(VisualEffectId visualEffectId)
        {
            // The AttackType value becomes the entity's self visual effect on trigger.
            _result.AddSelfVisualEffectOnTrigger(visualEffectId.Value);
            return _result;
        }

        public GameEntity Visit(AnimationFlag animationFlag)
        {
            _result.AddAnimatorFlag(animationFlag.Value);
            return _result;
        }

        public GameEntity Visit(AnimationTrigger animationTrigger)
        {
            _result.AddAnimationTrigger(animationTrigger.Value);
            return _result;
        }

        public GameEntity Visit(Categories categories)
        {
            _result.AddCategory(categories.Value);
            return _result;
        }

        public GameEntity Visit(BombPowerUp bombPowerUp)
        {
            // Each power-up visit sets its flag and adds an icon named by the attribute's
            // GetResourceName, for example "bomb" here.
            _result.isBombPowerUp = true;
            _result.AddPowerUpIcon(bombPowerUp.GetResourceName());
            return _result;
        }
        
        public GameEntity Visit(ExtraTimePowerUp extraTimePowerUp)
        {
            _result.isExtendQuestionTimePowerUp = true;
            _result.AddPowerUpIcon(extraTimePowerUp.GetResourceName());
            return _result;
        }

        public GameEntity Visit(SecondChangePowerUp secondChangePowerUp)
        {
            _result.isSecondChancePowerUp = true;
            _result.AddPowerUpIcon(secondChangePowerUp.GetResourceName());
            return _result;
        }

        public GameEntity Visit(SkipQuestionPowerUp skipQuestionPowerUp)
        {
            _result.isSkipQuestionPowerUp =  true;
            _result.AddPowerUpIcon(skipQuestionPowerUp.GetResourceName());
            return _result;
        }

        public GameEntity Visit(Weakness weakness)
        {
            // Only the Category string is passed on; the attribute's inherited Code is not
            // forwarded.
            _result.AddWeakness(weakness.Category);
            return _result;
        }
    }
}
