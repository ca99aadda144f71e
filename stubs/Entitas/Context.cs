// Stand-in for Entitas: a context creates, reuses and destroys entities and keeps its groups and entity indices up to date.
using System;
using System.Collections.Generic;

namespace Entitas {
    public class Context<TEntity> : IContext<TEntity> where TEntity : class, IEntity, new() {
        public event ContextEntityChanged OnEntityCreated, OnEntityWillBeDestroyed, OnEntityDestroyed;
        public event ContextGroupChanged OnGroupCreated;

        public int totalComponents { get; private set; }
        public ContextInfo contextInfo { get; private set; }
        public Stack<IComponent>[] componentPools { get; private set; }
        public int count { get { return _entities.Count; } }

        readonly int _startCreationIndex;
        int _creationIndex;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Stack<TEntity> _reusableEntities = new Stack<TEntity>();
        readonly HashSet<TEntity> _retainedEntities = new HashSet<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;
        readonly Dictionary<string, IEntityIndex> _entityIndices = new Dictionary<string, IEntityIndex>();
        TEntity[] _entitiesCache;

        /// <summary>
        /// Entitas replaces a null contextInfo with a default one and throws when its
        /// componentNames length differs from totalComponents; this stub stores it unchecked, so a
        /// null contextInfo makes ToString, and every exception message that uses it, fail.
        /// </summary>
        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo) {
            this.totalComponents = totalComponents;
            _startCreationIndex = _creationIndex = startCreationIndex;
            this.contextInfo = contextInfo;
            componentPools = new Stack<IComponent>[totalComponents];
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        public virtual TEntity CreateEntity() {
            TEntity entity;
            if (_reusableEntities.Count > 0) {
                entity = _reusableEntities.Pop();
                entity.Reactivate(_creationIndex++);
            } else {
                entity = new TEntity();
                entity.Initialize(_creationIndex++, totalComponents, componentPools, contextInfo);
            }
            _entities.Add(entity);
            entity.Retain(this);
            _entitiesCache = null;
            entity.OnComponentAdded += UpdateGroupsComponentAddedOrRemoved;
            entity.OnComponentRemoved += UpdateGroupsComponentAddedOrRemoved;
            entity.OnComponentReplaced += UpdateGroupsComponentReplaced;
            entity.OnEntityReleased += OnEntityReleasedHandler;
            entity.OnDestroyEntity += OnDestroyEntityHandler;
            if (OnEntityCreated != null) OnEntityCreated(this, entity);
            return entity;
        }

        public virtual void DestroyEntity(TEntity entity) {
            // Entitas throws named subclasses of EntitasException, such as
            // ContextDoesNotContainEntityException; this stub throws the base class here and at
            // its other throws, so a catch written for a subclass never runs.
            if (entity == null || !_entities.Contains(entity))
                throw new EntitasException("'" + this + "' cannot destroy " + (entity == null ? "null" : entity.ToString()) + "!", "It is not an entity of this context, or it was destroyed already.");
            entity.Destroy();
        }

        void OnDestroyEntityHandler(IEntity e) {
            var entity = (TEntity)e;
            _entities.Remove(entity);
            _entitiesCache = null;
            if (OnEntityWillBeDestroyed != null) OnEntityWillBeDestroyed(this, entity);
            entity.InternalDestroy();
            if (OnEntityDestroyed != null) OnEntityDestroyed(this, entity);
            // Groups, collectors and indices may still hold it; it is reused only once all of them released it.
            _retainedEntities.Add(entity);
            entity.Release(this);
        }

        void OnEntityReleasedHandler(IEntity e) {
            if (e.isEnabled) throw new EntitasException("Cannot release " + e + "!", "It is still alive: destroy it first.");
            e.RemoveAllOnEntityReleasedHandlers();
            _retainedEntities.Remove((TEntity)e);
            _reusableEntities.Push((TEntity)e);
        }

        public void DestroyAllEntities() {
            foreach (var entity in GetEntities()) entity.Destroy();
            if (_retainedEntities.Count != 0)
                throw new EntitasException("'" + this + "' still has " + _retainedEntities.Count + " retained entities after destroying all of them!",
                    "Did you release all entities? Call systems.DeactivateReactiveSystems() or ClearReactiveSystems() before destroying all entities.");
        }

        public bool HasEntity(TEntity entity) { return _entities.Contains(entity); }

        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public virtual IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            Group<TEntity> group;
            if (!_groups.TryGetValue(matcher, out group)) {
                group = new Group<TEntity>(matcher);
                foreach (var entity in GetEntities()) group.HandleEntitySilently(entity);
                _groups.Add(matcher, group);
                foreach (var index in matcher.indices)
                    (_groupsForIndex[index] ?? (_groupsForIndex[index] = new List<Group<TEntity>>())).Add(group);
                if (OnGroupCreated != null) OnGroupCreated(this, group);
            }
            return group;
        }

        public void AddEntityIndex(IEntityIndex entityIndex) {
            if (_entityIndices.ContainsKey(entityIndex.name))
                throw new EntitasException("Cannot add entity index '" + entityIndex.name + "' to " + this + "!", "An entity index with this name has already been added.");
            _entityIndices.Add(entityIndex.name, entityIndex);
        }

        public IEntityIndex GetEntityIndex(string name) {
            IEntityIndex entityIndex;
            if (!_entityIndices.TryGetValue(name, out entityIndex))
                throw new EntitasException("Cannot get entity index '" + name + "' from " + this + "!", "No entity index with this name has been added.");
            return entityIndex;
        }

        public void ResetCreationIndex() { _creationIndex = _startCreationIndex; }

        public void Reset() {
            DestroyAllEntities();
            ResetCreationIndex();
        }

        // Every group that watches the index updates its membership first; only then do the groups raise their events.
        void UpdateGroupsComponentAddedOrRemoved(IEntity e, int index, IComponent component) {
            var groups = _groupsForIndex[index];
            if (groups == null) return;
            var entity = (TEntity)e;
            var events = new GroupChanged<TEntity>[groups.Count];
            for (int i = 0; i < events.Length; i++) events[i] = groups[i].HandleEntity(entity);
            for (int i = 0; i < events.Length; i++) if (events[i] != null) events[i](groups[i], entity, index, component);
        }

        void UpdateGroupsComponentReplaced(IEntity e, int index, IComponent previousComponent, IComponent newComponent) {
            var groups = _groupsForIndex[index];
            for (int i = 0, n = groups == null ? 0 : groups.Count; i < n; i++) groups[i].UpdateEntity((TEntity)e, index, previousComponent, newComponent);
        }

        public override string ToString() { return contextInfo.name; }
    }

    public class ContextInfo {
        public readonly string name;
        public readonly string[] componentNames;
        public readonly Type[] componentTypes;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.name = name;
            this.componentNames = componentNames;
            this.componentTypes = componentTypes;
        }
    }

    public class EntitasException : Exception {
        public EntitasException(string message, string hint) : base(hint != null ? message + "\n" + hint : message) {}
    }

    public static class ContextExtensions {
        public static TEntity[] GetEntities<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity, new() {
            return context.GetGroup(matcher).GetEntities();
        }

        public static Collector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher, GroupEvent groupEvent = GroupEvent.Added)
            where TEntity : class, IEntity, new() {
            return context.CreateCollector(new TriggerOnEvent<TEntity>(matcher, groupEvent));
        }

        public static Collector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, params TriggerOnEvent<TEntity>[] triggers)
            where TEntity : class, IEntity, new() {
            var groups = new IGroup<TEntity>[triggers.Length];
            var groupEvents = new GroupEvent[triggers.Length];
            for (int i = 0; i < triggers.Length; i++) {
                groups[i] = context.GetGroup(triggers[i].matcher);
                groupEvents[i] = triggers[i].groupEvent;
            }
            return new Collector<TEntity>(groups, groupEvents);
        }
    }
}
