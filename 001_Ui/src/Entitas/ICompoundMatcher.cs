namespace Entitas {
    /// A matcher to filter entities.
    /// matcher.indices returns all indices for comparison.
    /// matcher.allOf returns all indices which have to be present.
    /// matcher.anyOf returns all indices of which at least one has to be present. (At least 2 indices!)
    /// matcher.noneOf return all indices which aren't allowed to be present.
    public interface ICompoundMatcher<TEntity> : IMatcher<TEntity>
        where TEntity : class, IEntity, new()
    {
        /// <summary>
        /// An entity matches only when it satisfies all three lists together.
        /// </summary>
        int[] allOfIndices { get; }
        int[] anyOfIndices { get; }
        int[] noneOfIndices { get; }
    }
}
