/*
 * Holds analytics properties as a string-keyed dictionary of arbitrary values. Each instance owns
 * a private copy of whatever it is built from. From and Merge return new instances, so only Add
 * changes an existing one. Data returns a copy, and Equals compares contents key by key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garvotor.Analytics.Helper;

namespace Garvotor.Analytics.Data
{
    public class Properties : IEnumerable
    {
        private readonly Dictionary<string, object> _data = new Dictionary<string, object>();

        /// <summary>
        /// A null source gives an empty set. Otherwise the entries are copied, so later changes to
        /// the source do not reach this instance.
        /// </summary>
        public Properties(Dictionary<string, object> source = null)
        {
            _data = source != null
                ? new Dictionary<string, object>(source)
                : new Dictionary<string, object>();
        }

        public static Properties Empty
        {
            get { return new Properties(); }
        }

        public static Properties From(Properties data)
        {
            return new Properties(data._data);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a missing key.
        /// </summary>
        public object this[string key]
        {
            get { return _data[key]; }
        }

        /// <summary>
        /// Overwrites an existing key instead of throwing. Together with IEnumerable, this Add lets
        /// collection initializers such as new Properties { { key, value } } compile.
        /// </summary>
        public void Add(string key, object value)
        {
            _data[key] = value;
        }

        public Properties Merge(Dictionary<string, object> other)
        {
            return new Properties(_data.Merge(other));
        }

        public Properties Merge(Properties otherData)
        {
            return new Properties(_data.Merge(otherData._data));
        }

        public bool ContainsKey(string key)
        {
            return _data.ContainsKey(key);
        }

        public Dictionary<string, object> Data
        {
            get { return new Dictionary<string, object>(_data); }
        }

        public IEnumerator GetEnumerator()
        {
            return _data.GetEnumerator();
        }

        public override bool Equals(object obj)
        {   
            if (obj == null || GetType() != obj.GetType()) return false;
            var properties = (Properties) obj;
            // Both sets must hold the same keys, so equality is symmetric. Values are compared with
            // object.Equals, so null stored values compare without throwing.
            return _data.Count == properties._data.Count
                && _data.Keys.All(dataKey => properties.ContainsKey(dataKey) && object.Equals(properties[dataKey], _data[dataKey]));
        }

        public string GetLog()
        {
            // Writes one line per entry: {a: 1} gives "Key: a - Value: 1\n", and an empty set
            // gives an empty string.
            return _data.Aggregate(string.Empty, (current, kvp) => current + "Key: " + kvp.Key + " - Value: " + kvp.Value + "\n");
        }

        public override int GetHashCode()
        {
            return _data.GetHashCode();
        }
    }
}
