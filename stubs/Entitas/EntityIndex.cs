// Stand-in for Entitas: entity indices map a key read from a component to the entities of a group that carry it.
using System;
using System.Collections.Generic;

namespace Entitas {
    public abstract class AbstractEntityIndex<TEntity, TKey> : IEntityIndex where TEntity : class, IEntity, new() {
        public string name { get; private set; }
        protected readonly IGroup<TEntity> _group;
        protected readonly Func<TEntity, IComponent, TKey> _getKey;

        protected AbstractEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) {
            this.name = name;
            _group = group;
            _getKey = getKey;
        }

        public virtual void Activate() {
            _group.OnEntityAdded += OnEntityAdded;
            _group.OnEntityRemoved += OnEntityRemoved;
            // Entities already in the group are keyed by the component the group matches on.
            var index = _group.matcher.indices[0];
            // Entitas passes a null component when it indexes entities already in the group, so
            // its getKey must read the entity. This stub passes the matched component instead.
            foreach (var entity in _group.GetEntities()) AddEntity(_getKey(entity, entity.GetComponent(index)), entity);
        }

        public virtual void Deactivate() {
            _group.OnEntityAdded -= OnEntityAdded;
            _group.OnEntityRemoved -= OnEntityRemoved;
            Clear();
        }

        void OnEntityAdded(IGroup<TEntity> group, TEntity entity, int index, IComponent component) { AddEntity(_getKey(entity, component), entity); }
        void OnEntityRemoved(IGroup<TEntity> group, TEntity entity, int index, IComponent component) { RemoveEntity(_getKey(entity, component), entity); }

        protected abstract void AddEntity(TKey key, TEntity entity);
        protected abstract void RemoveEntity(TKey key, TEntity entity);
        protected abstract void Clear();

        public override string ToString() { return name; }
    }

    public class EntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity, new() {
        readonly Dictionary<TKey, HashSet<TEntity>> _index = new Dictionary<TKey, HashSet<TEntity>>();

        public EntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) : base(name, group, getKey) { Activate(); }

        /// The set is the index's own: it changes as entities come and go.
        public HashSet<TEntity> GetEntities(TKey key) {
            HashSet<TEntity> entities;
            if (!_index.TryGetValue(key, out entities)) _index.Add(key, entities = new HashSet<TEntity>());
            return entities;
        }

        protected override void AddEntity(TKey key, TEntity entity) { if (GetEntities(key).Add(entity)) entity.Retain(this); }
        protected override void RemoveEntity(TKey key, TEntity entity) { if (GetEntities(key).Remove(entity)) entity.Release(this); }

        protected override void Clear() {
            foreach (var entities in _index.Values) foreach (var entity in entities) entity.Release(this);
            _index.Clear();
        }
    }

    public class PrimaryEntityIndex<TEntity, TKey> : AbstractEntityIndex<TEntity, TKey> where TEntity : class, IEntity, new() {
        readonly Dictionary<TKey, TEntity> _index = new Dictionary<TKey, TEntity>();

        public PrimaryEntityIndex(string name, IGroup<TEntity> group, Func<TEntity, IComponent, TKey> getKey) : base(name, group, getKey) { Activate(); }

        /// Null when no entity has this key.
        public TEntity GetEntity(TKey key) {
            TEntity entity;
            _index.TryGetValue(key, out entity);
            return entity;
        }

        protected override void AddEntity(TKey key, TEntity entity) {
            if (_index.ContainsKey(key))
                throw new EntitasException("Entity for key '" + key + "' already exists in index '" + name + "'!", "Only one entity for a primary key is allowed.");
            _index.Add(key, entity);
            entity.Retain(this);
        }

        protected override void RemoveEntity(TKey key, TEntity entity) {
            TEntity indexed;
            if (_index.TryGetValue(key, out indexed) && indexed == entity) {
                _index.Remove(key);
                entity.Release(this);
            }
        }

        protected override void Clear() {
            foreach (var entity in _index.Values) entity.Release(this);
            _index.Clear();
        }
    }
}
