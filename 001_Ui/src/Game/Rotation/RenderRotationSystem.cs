/*
 * When an entity has both a rotation and a view, sets the view object's world Euler angles to that
 * yaw about the vertical axis.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Game.Rotation
{
    /// <summary>
    /// Turns a view to its entity's yaw.
    /// </summary>
    public class RenderRotationSystem : ReactiveSystem<GameEntity>
    {
        public RenderRotationSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Rotation, GameMatcher.View).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasRotation && entity.hasView;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Only yaw is kept: any pitch or roll already on the transform is overwritten with
            // zero.
            entities.ForEach(entity => entity.view.GameObject.transform.eulerAngles = new Vector3(0f, entity.rotation.Angle, 0f));
        }
    }
}
