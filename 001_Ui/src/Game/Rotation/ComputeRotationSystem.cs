/*
 * When a projectile is added with no rotation yet, gives it a whole-degree yaw from its flight
 * vector, which RenderRotationSystem then applies to its view.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Game.Rotation
{
    /// <summary>
    /// A projectile faces where it flies: its yaw is the heading from its origin to its target.
    /// </summary>
    public class ComputeRotationSystem : ReactiveSystem<GameEntity>
    {
        public ComputeRotationSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Projectile.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasProjectile && !entity.hasRotation;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var projectile in entities)
            {
                var heading = projectile.projectile.To - projectile.projectile.From;
                // Atan2(x, z) is measured from +z toward +x, converted from radians and rounded: a
                // heading of (1, 0, 1) gives 45 and (0, 0, -1) gives 180.
                projectile.AddRotation((int) Math.Round(Math.Atan2(heading.x, heading.z) * 180.0 / Math.PI));
            }
        }
    }
}
