/*
 * Links a game entity to the view that animates its projectile.
 */
using Entitas;
using Game.Projectile;

namespace Game.Projectile
{
    [Game]
    public sealed class ProjectileViewComponent : IComponent
    {
        public IProjectileView View;
    }
}
