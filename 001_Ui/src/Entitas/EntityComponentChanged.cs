namespace Entitas {
    /// The delegate for handling entity.OnComponentAdded and entity.OnComponentRemoved.
    public delegate void EntityComponentChanged(IEntity entity, int index, IComponent component);
}
