/*
 * Places an entity's view GameObject under its parent's view once the entity has both Parent and
 * View. The parent is found through the Id lookup on the context. This system skips the entity
 * when the parent is missing or has no view yet, and it does not retry the entity when the parent
 * later gains a view.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Game.Parenting
{
    public class ParentingSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext _gameContext;

        public ParentingSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Parent, GameMatcher.View).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasParent && entity.hasView;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(ParentEntity);
        }

        void ParentEntity(GameEntity entity)
        {
            var parentEntity = _gameContext.GetEntityWithId(entity.parent.Id);
            if (parentEntity == null || !parentEntity.hasView)
                return;
            // Passing false keeps the child's local values instead of its world pose. The lines
            // below then reset the child to sit at the parent's origin with unit scale.
            entity.view.GameObject.transform.SetParent(parentEntity.view.GameObject.transform, false);
            // eulerAngles is in world space, so the child ends up with no world rotation, whatever
            // the parent's rotation.
            entity.view.GameObject.transform.eulerAngles = Vector3.zero;
            entity.view.GameObject.transform.localScale = Vector3.one;
            entity.view.GameObject.transform.localPosition = Vector3.zero;
        }
    }
}
