/*
 * Keeps named Entitas ObjectPool instances for one element type in a dictionary, and creates a
 * pool on first request when a factory method is supplied.
 */
using System;
using System.Collections.Generic;
using Entitas;

namespace Assets.Scripts.Domain.Repository
{
    public class PoolRepository<T> : IPoolRepository<T>
    {
        private readonly IDictionary<string, ObjectPool<T>> _pools;

        public PoolRepository()
        {
            _pools = new Dictionary<string, ObjectPool<T>>();
        }

        public bool HasPool(string name)
        {
            return _pools.ContainsKey(name);
        }

        public ObjectPool<T> GetPool(string name)
        {
            // Reads through the dictionary indexer, so an unknown name throws
            // KeyNotFoundException; call HasPool or use the factory overload first.
            return _pools[name];
        }

        public ObjectPool<T> GetPool(string name, Func<T> factoryMethod)
        {
            if (!HasPool(name))
            {
                AddPool(name, new ObjectPool<T>(factoryMethod, null));
            }
            return GetPool(name);
        }

        public ObjectPool<T> AddPool(string name, ObjectPool<T> pool)
        {
            // Indexer assignment replaces any pool already stored under the same name instead of
            // throwing.
            _pools[name] = pool;
            return pool;
        }

        public void Clear()
        {
            _pools.Clear();
        }
    }
}
