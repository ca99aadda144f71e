// Stand-in for Entitas: the core interfaces that the project's own Entitas interfaces build on.
using System.Collections.Generic;

namespace Entitas {
    public interface IComponent {}
    public interface ISystem {}

    /// <summary>
    /// Unlike the Entitas IEntity, this one declares no AddComponent, RemoveComponent,
    /// ReplaceComponent or GetComponents, so code typed against it can only test for and read
    /// components by index.
    /// </summary>
    public interface IEntity {
        event EntityComponentChanged OnComponentAdded, OnComponentRemoved;
        event EntityComponentReplaced OnComponentReplaced;
        event EntityReleased OnEntityReleased, OnDestroyEntity;
        int totalComponents { get; }
        int creationIndex { get; }
        bool isEnabled { get; }
        int retainCount { get; }
        void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo);
        void Reactivate(int creationIndex);
        bool HasComponent(int index);
        bool HasComponents(int[] indices);
        bool HasAnyComponent(int[] indices);
        IComponent GetComponent(int index);
        void Retain(object owner);
        void Release(object owner);
        void Destroy();
        void InternalDestroy();
        void RemoveAllOnEntityReleasedHandlers();
    }

    public interface IContext {
        event ContextEntityChanged OnEntityCreated, OnEntityWillBeDestroyed, OnEntityDestroyed;
        event ContextGroupChanged OnGroupCreated;
        int totalComponents { get; }
        int count { get; }
        ContextInfo contextInfo { get; }
        void AddEntityIndex(IEntityIndex entityIndex);
        IEntityIndex GetEntityIndex(string name);
        void DestroyAllEntities();
        void Reset();
    }

    public interface IContext<TEntity> : IContext where TEntity : class, IEntity, new() {
        TEntity CreateEntity();
        TEntity[] GetEntities();
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public interface IGroup<TEntity> : IGroup, IEnumerable<TEntity> where TEntity : class, IEntity, new() {
        event GroupChanged<TEntity> OnEntityAdded, OnEntityRemoved;
        event GroupUpdated<TEntity> OnEntityUpdated;
        IMatcher<TEntity> matcher { get; }
        bool ContainsEntity(TEntity entity);
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public interface IMatcher<TEntity> where TEntity : class, IEntity, new() {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface INoneOfMatcher<TEntity> : ICompoundMatcher<TEntity> where TEntity : class, IEntity, new() {}

    public interface ICollector {
        int count { get; }
        void Activate();
        void Deactivate();
        void ClearCollectedEntities();
    }

    public interface ICollector<TEntity> : ICollector where TEntity : class, IEntity, new() {
        HashSet<TEntity> collectedEntities { get; }
    }
}
