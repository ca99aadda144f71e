namespace Entitas {
    /// The delegate for handling context.OnEntityCreated and context.OnEntityWillBeDestroyed.
    public delegate void ContextEntityChanged(IContext context, IEntity entity);
}
