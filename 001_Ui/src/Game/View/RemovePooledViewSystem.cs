/*
 * Runs when Destroying is added. For an entity whose resource already has a pool, the view is
 * taken off the entity, deactivated, moved under one holder object and pushed onto that pool,
 * where AddViewSystem can reuse it. Entities without a pool are left for ViewDestroyingSystem.
 * TearDown destroys the holder along with every pooled view under it, then clears the repository.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Repository;
using Entitas;
using UnityEngine;

namespace Game.View
{
    /// <summary>
    /// The view of an entity being destroyed goes back, hidden, to its resource's pool, kept
    /// under one pool holder. The holder and the pools are dropped with the battle.
    /// </summary>
    public class RemovePooledViewSystem : ReactiveSystem<GameEntity>, ITearDownSystem
    {
        private readonly IPoolRepository<GameObject> _poolRepository;
        /// <summary>
        /// Created on first use, so no holder object exists until something is pooled.
        /// </summary>
        private GameObject _holder;

        public RemovePooledViewSystem(Contexts contexts, IPoolRepository<GameObject> poolRepository) : base(contexts.game)
        {
            _poolRepository = poolRepository;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Destroying.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isDestroying && entity.hasView && entity.hasResource && _poolRepository.HasPool(entity.resource.Name);
        }

        protected override void Execute(List<GameEntity> entities)
        {
            if (_holder == null) _holder = new GameObject("ViewPool");
            foreach (var entity in entities)
            {
                var view = entity.view.GameObject;
                // Removing View here keeps ViewDestroyingSystem, which destroys every view still
                // on a destroying entity, from destroying the pooled object.
                entity.RemoveView();
                if (view == null) continue;
                view.SetActive(false);
                view.transform.SetParent(_holder.transform, false);
                _poolRepository.GetPool(entity.resource.Name).Push(view);
            }
        }

        public void TearDown()
        {
            if (_holder != null) Object.Destroy(_holder);
            _holder = null;
            _poolRepository.Clear();
        }
    }
}
