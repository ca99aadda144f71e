/*
 * A provider that waits until the first Provide call to run its factory, then keeps and returns
 * that value.
 */
namespace Assets.Scripts.Injection
{
    public class ScopedLazyProvider<T> : IProvider<T>
    {
        private T _value;
        private readonly Instantiation _instantiation;

        public ScopedLazyProvider(Instantiation instantiation)
        {
            _instantiation = instantiation;
        }

        public T Provide()
        {
            // A null result is not kept as a value, so the delegate runs again on the next call.
            if (_value == null) _value = _instantiation();
            return _value;
        }

        public delegate T Instantiation();
    }

}
