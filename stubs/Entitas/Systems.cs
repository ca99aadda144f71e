// Stand-in for Entitas: collectors gather the entities that changed, reactive systems process them, Systems run systems in order.
using System;
using System.Collections.Generic;

namespace Entitas {
    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity, new() {
        public HashSet<TEntity> collectedEntities { get; private set; }
        public int count { get { return collectedEntities.Count; } }
        readonly IGroup<TEntity>[] _groups;
        readonly GroupEvent[] _groupEvents;

        public Collector(IGroup<TEntity>[] groups, GroupEvent[] groupEvents) {
            // Entitas throws its CollectorException, a subclass of EntitasException, here; this
            // stub throws a plain EntitasException, so a catch written for CollectorException
            // never sees it.
            if (groups.Length != groupEvents.Length)
                throw new EntitasException("Cannot create a collector!", "There must be one group event for each group.");
            collectedEntities = new HashSet<TEntity>();
            _groups = groups;
            _groupEvents = groupEvents;
            Activate();
        }

        public void Activate() {
            for (int i = 0; i < _groups.Length; i++) {
                var group = _groups[i];
                group.OnEntityAdded -= AddEntity;
                group.OnEntityRemoved -= AddEntity;
                if (_groupEvents[i] != GroupEvent.Removed) group.OnEntityAdded += AddEntity;
                if (_groupEvents[i] != GroupEvent.Added) group.OnEntityRemoved += AddEntity;
            }
        }

        public void Deactivate() {
            foreach (var group in _groups) {
                group.OnEntityAdded -= AddEntity;
                group.OnEntityRemoved -= AddEntity;
            }
            ClearCollectedEntities();
        }

        public void ClearCollectedEntities() {
            foreach (var entity in collectedEntities) entity.Release(this);
            collectedEntities.Clear();
        }

        void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            if (collectedEntities.Add(entity)) entity.Retain(this);
        }

        public override string ToString() { return "Collector(" + string.Join(", ", Array.ConvertAll(_groups, g => g.ToString())) + ")"; }
    }

    /// <summary>
    /// Unlike the Entitas ReactiveSystem, no constructor takes a ready collector and no finalizer
    /// deactivates the collector, so the collector stays subscribed to its groups until Deactivate
    /// is called.
    /// </summary>
    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity, new() {
        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) { _collector = GetTrigger(context); }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Activate() { _collector.Activate(); }
        public void Deactivate() { _collector.Deactivate(); }
        public void Clear() { _collector.ClearCollectedEntities(); }

        /// Hands what was collected since the last run, and still passes Filter, to Execute(List).
        public void Execute() {
            if (_collector.count == 0) return;
            foreach (var entity in _collector.collectedEntities) {
                if (Filter(entity)) {
                    entity.Retain(this);
                    _buffer.Add(entity);
                }
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count == 0) return;
            try {
                Execute(_buffer);
            } finally {
                foreach (var entity in _buffer) entity.Release(this);
                _buffer.Clear();
            }
        }

        public override string ToString() { return "ReactiveSystem(" + GetType().Name + ")"; }
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {
        protected readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        protected readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        protected readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        protected readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public virtual Systems Add(ISystem system) {
            if (system is IInitializeSystem initializeSystem) _initializeSystems.Add(initializeSystem);
            if (system is IExecuteSystem executeSystem) _executeSystems.Add(executeSystem);
            if (system is ICleanupSystem cleanupSystem) _cleanupSystems.Add(cleanupSystem);
            if (system is ITearDownSystem tearDownSystem) _tearDownSystems.Add(tearDownSystem);
            return this;
        }

        public virtual void Initialize() { foreach (var system in _initializeSystems) system.Initialize(); }
        public virtual void Execute() { foreach (var system in _executeSystems) system.Execute(); }
        public virtual void Cleanup() { foreach (var system in _cleanupSystems) system.Cleanup(); }
        public virtual void TearDown() { foreach (var system in _tearDownSystems) system.TearDown(); }

        public void ActivateReactiveSystems() { ForReactive(r => r.Activate(), s => s.ActivateReactiveSystems()); }
        public void DeactivateReactiveSystems() { ForReactive(r => r.Deactivate(), s => s.DeactivateReactiveSystems()); }
        public void ClearReactiveSystems() { ForReactive(r => r.Clear(), s => s.ClearReactiveSystems()); }

        void ForReactive(Action<IReactiveSystem> onReactive, Action<Systems> onNested) {
            foreach (var system in _executeSystems) {
                if (system is IReactiveSystem reactiveSystem) onReactive(reactiveSystem);
                if (system is Systems nested) onNested(nested);
            }
        }
    }
}

/// The feature class the Entitas code generator writes into the project: a named group of systems.
public class Feature : Entitas.Systems {
    /// <summary>
    /// Like the Feature that Entitas generates for builds without visual debugging, both
    /// constructors drop the name; in the Unity editor with visual debugging, the generated Feature
    /// derives from DebugSystems and keeps it.
    /// </summary>
    public Feature(string name) {}
    public Feature() {}
}
