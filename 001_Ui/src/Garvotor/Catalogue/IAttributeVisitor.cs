/*
 * Visitor contract over the concrete attribute types, with one Visit overload per type returning
 * TResult, plus Start and GetResult, which take no attribute. IAttribute.Accept takes such a
 * visitor and returns its TResult.
 */
namespace Garvotor.Catalogue
{
    /// <summary>
    /// TResult is covariant (out), so an IAttributeVisitor&lt;string&gt; can be used wherever an
    /// IAttributeVisitor&lt;object&gt; is expected.
    /// </summary>
    public interface IAttributeVisitor<out TResult>
    {
        void Start();

        TResult GetResult();

        /// <summary>
        /// A new attribute type needs a new overload here, and every implementing visitor then has
        /// to implement that overload to compile.
        /// </summary>
        TResult Visit(Health health);
        TResult Visit(Period period);
        TResult Visit(SpawnUnit spawnUnit);
        TResult Visit(Radius radius);
        TResult Visit(Damage damage);
        TResult Visit(Velocity velocity);
        TResult Visit(AttackTiming attackTiming);
        TResult Visit(Charges charges);
        TResult Visit(VelocityMultiplier velocityMultiplier);
        TResult Visit(DamageMultiplier damageMultiplier);
        TResult Visit(Duration duration);
        TResult Visit(FreezeDuration freezeDuration);
        TResult Visit(Quantity quantity);
        TResult Visit(AffectedTargets affectedTargets);
        TResult Visit(Transport transport);
        TResult Visit(Target target);
        TResult Visit(Range range);
        TResult Visit(TargetPriority targetPriority);
        TResult Visit(ProjectileTravelTime projectileTravelTime);
        TResult Visit(OnDeath onDeath);
        TResult Visit(OnAttack onAttack);
        TResult Visit(Placement placementType);
        TResult Visit(SpawnOffset spawnOffset);
        TResult Visit(SoundId soundId);
        TResult Visit(VisualEffectId projectileTravelTime);
        TResult Visit(AnimationFlag animationFlag);
        TResult Visit(AnimationTrigger animationTrigger);
        TResult Visit(Categories categories);
        TResult Visit(BombPowerUp bombPowerUp);
        TResult Visit(ExtraTimePowerUp extraTimePowerUp);
        TResult Visit(SecondChangePowerUp secondChangePowerUp);
        TResult Visit(SkipQuestionPowerUp skipQuestionPowerUp);
        TResult Visit(Weakness weakness);
    }
}
