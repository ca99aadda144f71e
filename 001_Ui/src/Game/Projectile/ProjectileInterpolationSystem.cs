/*
 * On each DeltaTime input, advances every projectile by that step and moves its view along the
 * path. The view is placed first, using the elapsed time from before the step. The component is
 * then replaced with the new elapsed time, which ProjectileHitSystem compares with the travel
 * time.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Projectile
{
    public class ProjectileInterpolationSystem : ReactiveSystem<InputEntity>
    {
        private readonly IGroup<GameEntity> _projectileGroup;

        public ProjectileInterpolationSystem(Contexts contexts) : base(contexts.input)
        {
            _projectileGroup = contexts.game.GetGroup(GameMatcher.Projectile);
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(InputMatcher.DeltaTime.Added());
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasDeltaTime;
        }

        /// <summary>
        /// When several DeltaTime entities arrive in one batch, each projectile advances once per
        /// entity.
        /// </summary>
        protected override void Execute(List<InputEntity> entities)
        {
            for (var i = 0; i < entities.Count; i++)
            {
                InputEntity inputEntity = entities[i];
                foreach (GameEntity projectile in _projectileGroup.GetEntities())
                {
                    InterpolateProjectile(projectile, inputEntity.deltaTime.Value);
                }
            }
        }

        /// <summary>
        /// Example with a travel time of 1 and steps of 0.25: the view is placed at 0, 0.25, 0.5
        /// and 0.75. After the fourth step the elapsed time reaches 1, so the hit system resolves
        /// the projectile in the same run. The travel time must be nonzero for the division.
        /// </summary>
        private void InterpolateProjectile(GameEntity projectile, DeterministicSimulation.fint fixedDeltaTime)
        {
            ProjectileComponent projectileComponent = projectile.projectile;
            DeterministicSimulation.fint elapsedTime = projectileComponent.ElapsedTime;
            DeterministicSimulation.fint travelTime = projectileComponent.TravelTime;

            if (projectile.hasProjectileView)
            {
                var percentage = elapsedTime.ToFloat() / travelTime.ToFloat();
                projectile.projectileView.View.Interpolate(percentage, projectileComponent.From, projectileComponent.To);
            }

            projectile.ReplaceProjectile(elapsedTime + fixedDeltaTime, travelTime, projectileComponent.From, projectileComponent.To);
        }
    }
}
