/*
 * A unit's current and maximum health; it decides whether CreateUnit makes the unit damageable.
 */
using Entitas;

namespace Assets.Scripts.Game.Health
{
    [Game]
    public sealed class HealthComponent : IComponent
    {
        public int Value;
        public int MaxHealth;
    }
}
