namespace Entitas {
    /// The delegate for handling group.OnEntityAdded, group.OnEntityRemoved and group.OnEntityUpdated.
    public delegate void GroupChanged<TEntity>(
        IGroup<TEntity> group, TEntity entity, int index, IComponent component
    ) where TEntity : class, IEntity, new();
}
