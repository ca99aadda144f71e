using System.Collections.Generic;

namespace Garvotor.Analytics.Helper
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// A new dictionary with the entries of both; where a key is in both, the other's value wins.
        /// </summary>
        public static Dictionary<string, object> Merge(this Dictionary<string, object> source,
            Dictionary<string, object> other)
        {
            var merged = new Dictionary<string, object>(source);
            foreach (var entry in other) merged[entry.Key] = entry.Value;
            return merged;
        }
    }
}
