namespace Entitas {
    /// The delegate for handling context.OnGroupCreated.
    public delegate void ContextGroupChanged(IContext context, IGroup group);
}
