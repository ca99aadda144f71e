/*
 * Keeps Entitas object pools by name; one GetPool overload takes a factory method, and AddPool
 * registers a pool under a name.
 */
using System;
using Entitas;

namespace Assets.Scripts.Domain.Repository
{
    public interface IPoolRepository<T>
    {
        bool HasPool(string name);
        ObjectPool<T> GetPool(string name);
        ObjectPool<T> GetPool(string name, Func<T> factoryMethod);
        ObjectPool<T> AddPool(string name, ObjectPool<T> pool);
        void Clear();
    }
}
