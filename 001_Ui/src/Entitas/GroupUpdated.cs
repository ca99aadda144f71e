namespace Entitas {
    /// The delegate for handling group.OnEntityAdded, group.OnEntityRemoved
    /// and group.OnEntityUpdated.
    public delegate void GroupUpdated<TEntity>(
        IGroup<TEntity> group, TEntity entity, int index, IComponent previousComponent, IComponent newComponent
    ) where TEntity : class, IEntity, new();
}
