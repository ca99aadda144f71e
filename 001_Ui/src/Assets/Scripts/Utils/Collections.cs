using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Utils
{
    /// <summary>
    /// Static collection helpers. They are plain statics, so a `using static` of this class can call
    /// them by bare name; the extension forms live in CollectionExtensions.
    /// </summary>
    public static class Collections
    {
        public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }

        public static IEnumerable<T> GetEnumValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }

    public static class CollectionExtensions
    {
        private static readonly Random Random = new Random();

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            Collections.ForEach(items, action);
        }

        /// <summary>
        /// The action also receives the position of each item, starting at 0.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<int, T> action)
        {
            var index = 0;
            foreach (var item in items)
            {
                action(index++, item);
            }
        }

        /// <summary>
        /// Returns a new list with the items in random order (Fisher-Yates).
        /// </summary>
        public static IList<T> Shuffle<T>(this IEnumerable<T> items)
        {
            var list = items.ToList();
            for (var i = list.Count - 1; i > 0; i--)
            {
                var j = Random.Next(i + 1);
                var swap = list[i];
                list[i] = list[j];
                list[j] = swap;
            }
            return list;
        }

        /// <summary>
        /// True when no item matches (also for an empty collection).
        /// </summary>
        public static bool None<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            return !items.Any(predicate);
        }

        /// <summary>
        /// Covers strings and arrays alike.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }
    }
}
