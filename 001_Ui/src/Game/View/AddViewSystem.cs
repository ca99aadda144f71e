using System.Collections.Generic;
using Assets.Scripts.Domain.Repository;
using Entitas;
using UnityEngine;

namespace Game.View
{
    /// <summary>
    /// Gives each entity that names a resource its view: a GameObject taken from that resource's
    /// pool, or made from the resource's prefab when the pool has none. A resource with no prefab
    /// (art not shipped) gets an empty GameObject of that name, so the entity still has a place.
    /// </summary>
    public class AddViewSystem : ReactiveSystem<GameEntity>
    {
        private readonly IPoolRepository<GameObject> _poolRepository;

        public AddViewSystem(Contexts contexts, IPoolRepository<GameObject> poolRepository) : base(contexts.game)
        {
            _poolRepository = poolRepository;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Resource.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasResource && !entity.hasView && !entity.isDestroying;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                var name = entity.resource.Name;
                var pool = _poolRepository.GetPool(name, () => Create(name));
                GameObject view;
                // A pooled view can have been destroyed with what it was left under.
                do { view = pool.Get(); } while (view == null);
                view.transform.SetParent(null, false);
                view.SetActive(true);
                entity.AddView(view);
            }
        }

        private static GameObject Create(string name)
        {
            var prefab = Resources.Load<GameObject>(name);
            return prefab != null ? Object.Instantiate(prefab) : new GameObject(name);
        }
    }
}
