/*
 * Each tick, resolves the projectiles whose elapsed time has reached their travel time. A resolved
 * projectile with a view gets its hit callback, its hit sound and an optional hit effect. It then
 * loses its Projectile component, so the interpolation and hit systems stop handling it. Finally
 * it is either flagged for destruction or, if its view persists after hits, given an age limit
 * instead.
 */
using Assets.Scripts.Extensions;
using Entitas;

namespace Game.Projectile
{
    public class ProjectileHitSystem : IExecuteSystem
    {
        private const string EffectsDirectory = "Effects/";
        private readonly IGroup<GameEntity> _projectileGroup;
        private readonly GameContext _gameContext;

        public ProjectileHitSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _projectileGroup = contexts.game.GetGroup(GameMatcher.Projectile);
        }

        public void Execute()
        {
            foreach (GameEntity projectile in _projectileGroup.GetEntities())
            {
                ExecuteProjectileHit(projectile);
            }
        }

        private void ExecuteProjectileHit(GameEntity projectile)
        {
            ProjectileComponent projectileComponent = projectile.projectile;
            DeterministicSimulation.fint elapsedTime = projectileComponent.ElapsedTime;
            DeterministicSimulation.fint travelTime = projectileComponent.TravelTime;

            if (elapsedTime < travelTime)
            {
                return;
            }

            if (projectile.hasProjectileView)
            {
                projectile.projectileView.View.OnHit();
                _gameContext.PlaySound(projectile.projectileView.View.GetHitSound(), false);
                SpawnProjectileHitEffect(projectile);

                if (projectile.projectileView.View.IsPersistedAfterHit())
                {
                    // The projectile ages out over a span equal to its flight time instead of
                    // being destroyed at once.
                    projectile.AddAge(DeterministicSimulation.fint.zero);
                    projectile.AddMaxAge(travelTime);
                }
            }

            // Without a projectile view there is nothing to persist, so the entity is always
            // destroyed.
            projectile.isDestroying =
                !projectile.hasProjectileView || !projectile.projectileView.View.IsPersistedAfterHit();
            projectile.RemoveProjectile();
        }

        /// <summary>
        /// Called only for projectiles with a view, and it also needs a View component for the
        /// position. The effect loads from the Effects folder, lives until age one and sits where
        /// the projectile is. Its yaw is truncated to whole degrees, so 89.7 becomes 89.
        /// </summary>
        private void SpawnProjectileHitEffect(GameEntity projectileEntity)
        {
            IProjectileView projectileView = projectileEntity.projectileView.View;

            if (!projectileEntity.hasView || !projectileView.HasHitEffect())
            {
                return;
            }

            GameEntity effect = _gameContext.CreateEntity();
            effect.AddResource(EffectsDirectory + projectileView.GetHitEffectName());
            effect.AddAge(DeterministicSimulation.fint.zero);
            effect.AddMaxAge(DeterministicSimulation.fint.one);
            effect.AddWorldPosition(projectileEntity.view.GameObject.transform.position);
            effect.AddRotation((int) projectileEntity.view.GameObject.transform.eulerAngles.y);
        }
    }
}
