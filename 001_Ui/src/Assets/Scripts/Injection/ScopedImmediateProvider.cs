/*
 * A provider that runs its factory delegate once, inside the constructor, and returns that same
 * value on every Provide call.
 */
namespace Assets.Scripts.Injection
{

    public class ScopedImmediateProvider<T> : IProvider<T>
    {
        private readonly T _value;

        public ScopedImmediateProvider(Instantiation instantiation)
        {
            _value = instantiation();
        }

        public T Provide()
        {
            return _value;
        }

        public delegate T Instantiation();
    }

}
