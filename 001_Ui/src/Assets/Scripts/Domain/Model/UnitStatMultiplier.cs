/*
 * Holds a damage multiplier and a health multiplier as floats, set once in the constructor;
 * healthMiltiplier feeds HealthMultiplier, and neither value is range-checked.
 */
namespace Assets.Scripts.Domain.Model
{
    public class UnitStatMultiplier
    {
        public UnitStatMultiplier(float damageMultiplier, float healthMiltiplier)
        {
            DamageMultiplier = damageMultiplier;
            HealthMultiplier = healthMiltiplier;
        }

        public float DamageMultiplier { get; private set; }
        public float HealthMultiplier { get; private set; }
    }
}
