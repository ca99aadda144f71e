namespace Entitas {
    /// The delegate for handling entity.OnComponentReplaced.
    public delegate void EntityComponentReplaced(
        IEntity entity, int index, IComponent previousComponent, IComponent newComponent
    );
}
