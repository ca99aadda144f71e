namespace Entitas {
    /// Defines the compound matching expressions for `matcher.AllOf(matchers)`, `matcher.AnyOf(matchers)`.
    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity>, INoneOfMatcher<TEntity>
        where TEntity : class, IEntity, new()  {
        /// Matches entities that have at least one of the specified indices.
        IAnyOfMatcher<TEntity> AnyOf(params int[] indices);

        /// Matches entities that have at least one of the specified matchers.
        IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers);
    }

    /// Defines the compound matching expressions for `matcher.AnyOf(matchers)`, `matcher.NoneOf(matchers)`.
    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity>
        where TEntity : class, IEntity, new() {
        /// Matches entities without the specified indices.
        INoneOfMatcher<TEntity> NoneOf(params int[] indices);

        /// Matches entities without the specified matchers.
        INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }
}
