/*
 * Turns nullable values, sequences and dictionary lookups into Maybe, so callers test HasValue
 * instead of null, emptiness or a missing key.
 */
using System.Collections.Generic;

namespace Utils
{
    public static class MaybeExtensions
    {
        /// <summary>
        /// Null becomes None; anything else is Some.
        /// </summary>
        public static Maybe<T> ToMaybe<T>(this T value)
        {
            // For a non-nullable value type the null test is always false, so 0.ToMaybe() is
            // Some(0).
            return value == null ? Maybe<T>.None() : Maybe<T>.Some(value);
        }

        public static Maybe<T> FirstOrNone<T>(this IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                return Maybe<T>.Some(item);
            }
            return Maybe<T>.None();
        }

        public static Maybe<V> Get<K, V>(this Dictionary<K, V> dictionary, K key)
        {
            V value;
            // A key stored with a null value still gives Some(null).
            return dictionary.TryGetValue(key, out value) ? Maybe<V>.Some(value) : Maybe<V>.None();
        }
    }
}
