/*
 * Groups the projectile systems in run order: fire new projectiles, advance their flight, then
 * resolve those whose flight time has elapsed.
 */
using Assets.Scripts.Game.Factory;
using Entitas;

namespace Game.Projectile
{
    public sealed class ProjectileSystems : Feature
    {
        public ProjectileSystems(Contexts contexts, IEntityFactory entityFactory) : base("Projectile Systems")
        {
            Add(new ProjectileFiringSystem(contexts, entityFactory));
            Add(new ProjectileInterpolationSystem(contexts));
            Add(new ProjectileHitSystem(contexts));
        }
    }
}
