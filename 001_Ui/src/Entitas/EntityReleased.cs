namespace Entitas {
    /// The delegate for handling entity.OnEntityReleased.
    public delegate void EntityReleased(IEntity entity);
}
