// Stand-in for Entitas: a group holds the entities that match its matcher and follows their component changes.
using System.Collections;
using System.Collections.Generic;

namespace Entitas {
    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity, new() {
        public event GroupChanged<TEntity> OnEntityAdded, OnEntityRemoved;
        public event GroupUpdated<TEntity> OnEntityUpdated;

        public IMatcher<TEntity> matcher { get; private set; }
        public int count { get { return _entities.Count; } }
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;
        TEntity _singleEntityCache;

        public Group(IMatcher<TEntity> matcher) { this.matcher = matcher; }

        public void RemoveAllEventHandlers() {
            OnEntityAdded = OnEntityRemoved = null;
            OnEntityUpdated = null;
        }

        public void HandleEntitySilently(TEntity entity) {
            if (matcher.Matches(entity)) AddSilently(entity); else RemoveSilently(entity);
        }

        /// Updates the membership and returns the event to raise for it (null when nothing changed).
        public GroupChanged<TEntity> HandleEntity(TEntity entity) {
            if (matcher.Matches(entity)) return AddSilently(entity) ? OnEntityAdded : null;
            var handlers = OnEntityRemoved;
            return RemoveSilently(entity) ? handlers : null;
        }

        /// A replaced component reads as removed, then added, then updated.
        public void UpdateEntity(TEntity entity, int index, IComponent previousComponent, IComponent newComponent) {
            if (!_entities.Contains(entity)) return;
            if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previousComponent);
            if (OnEntityAdded != null) OnEntityAdded(this, entity, index, newComponent);
            if (OnEntityUpdated != null) OnEntityUpdated(this, entity, index, previousComponent, newComponent);
        }

        bool AddSilently(TEntity entity) {
            if (!entity.isEnabled || !_entities.Add(entity)) return false;
            _entitiesCache = null;
            _singleEntityCache = null;
            entity.Retain(this);
            return true;
        }

        bool RemoveSilently(TEntity entity) {
            if (!_entities.Remove(entity)) return false;
            _entitiesCache = null;
            _singleEntityCache = null;
            entity.Release(this);
            return true;
        }

        public bool ContainsEntity(TEntity entity) { return _entities.Contains(entity); }

        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        /// Null when the group is empty; throws when it holds more than one entity.
        public TEntity GetSingleEntity() {
            if (_singleEntityCache == null) {
                // Entitas throws its GroupSingleEntityException here; this stub throws the base
                // EntitasException.
                if (_entities.Count > 1)
                    throw new EntitasException("Cannot get the single entity from " + this + "!\nIt holds " + _entities.Count + " entities: " + string.Join(", ", System.Array.ConvertAll(GetEntities(), e => e.ToString())),
                        "Make sure that this group holds at most one entity.");
                foreach (var entity in _entities) _singleEntityCache = entity;
            }
            return _singleEntityCache;
        }

        public IEnumerator<TEntity> GetEnumerator() { return _entities.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { return "Group(" + matcher + ")"; }
    }
}
