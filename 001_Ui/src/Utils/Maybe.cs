/*
 * Holds either one value or nothing: Some sets a flag beside the value, None is the all-default
 * struct, and every member branches on that flag rather than on the value, so Some(null) still
 * counts as present.
 */
using System;

namespace Utils
{
    /// <summary>
    /// An optional value. It is a struct, so default(Maybe&lt;T&gt;) is None.
    /// </summary>
    public struct Maybe<T>
    {
        private readonly bool _hasValue;
        private readonly T _value;

        private Maybe(T value)
        {
            _hasValue = true;
            _value = value;
        }

        public static Maybe<T> Some(T value)
        {
            return new Maybe<T>(value);
        }

        public static Maybe<T> None()
        {
            return default(Maybe<T>);
        }

        /// <summary>
        /// The value, or default(T) when empty; check HasValue first.
        /// </summary>
        public T Value
        {
            get { return _value; }
        }

        public bool HasValue()
        {
            return _hasValue;
        }

        public void Case(Action<T> some, Action none)
        {
            // Exactly one of the two actions runs; a null delegate for the branch taken throws
            // NullReferenceException.
            if (_hasValue) some(_value);
            else none();
        }

        public void IfSome(Action<T> action)
        {
            if (_hasValue) action(_value);
        }

        public T ValueOrDefault(T defaultValue)
        {
            return _hasValue ? _value : defaultValue;
        }

        public Maybe<R> Map<R>(Func<T, R> map)
        {
            // map runs only when a value is present, and its result is wrapped in Some even when
            // it is null.
            return _hasValue ? Maybe<R>.Some(map(_value)) : Maybe<R>.None();
        }

        public override string ToString()
        {
            // A null value concatenates as empty text, giving Some().
            return _hasValue ? "Some(" + _value + ")" : "None";
        }
    }
}
