using Assets.Scripts.Domain.Repository;
using Entitas;
using UnityEngine;

namespace Game.View
{
    /// <summary>
    /// Last of the frame: destroys the views, not kept in a pool, of the entities being destroyed.
    /// When the battle ends, the views it made for its entities are destroyed too, and its pools
    /// forgotten.
    /// </summary>
    public class ViewDestroyingSystem : IExecuteSystem, ITearDownSystem
    {
        private readonly IPoolRepository<GameObject> _poolRepository;
        private readonly IGroup<GameEntity> _destroyedViews;
        private readonly IGroup<GameEntity> _battleViews;

        public ViewDestroyingSystem(Contexts contexts, IPoolRepository<GameObject> poolRepository)
        {
            _poolRepository = poolRepository;
            _destroyedViews = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Destroying, GameMatcher.View));
            _battleViews = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.Resource, GameMatcher.View));
        }

        public void Execute()
        {
            foreach (var entity in _destroyedViews.GetEntities()) DestroyView(entity);
        }

        public void TearDown()
        {
            foreach (var entity in _battleViews.GetEntities()) DestroyView(entity);
            _poolRepository.Clear();
        }

        private static void DestroyView(GameEntity entity)
        {
            var view = entity.view.GameObject;
            entity.RemoveView();
            if (view != null) Object.Destroy(view);
        }
    }
}
