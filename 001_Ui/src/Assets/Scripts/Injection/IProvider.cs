namespace Assets.Scripts.Injection
{
    /// <summary>
    /// Whether each call returns a new T is up to implementations.
    /// </summary>
    public interface IProvider<T>
    {
        /// <summary>
        /// Provide an object of type T
        /// </summary>
        T Provide();
    }
}
