// Stand-in for Entitas: a pool of reusable objects made by a factory and reset when pushed back.
using System;
using System.Collections.Generic;

namespace Entitas {
    public class ObjectPool<T> {
        readonly Func<T> _factoryMethod;
        readonly Action<T> _resetMethod;
        readonly Stack<T> _objects = new Stack<T>();

        public ObjectPool(Func<T> factoryMethod, Action<T> resetMethod = null) {
            _factoryMethod = factoryMethod;
            _resetMethod = resetMethod;
        }

        public T Get() { return _objects.Count == 0 ? _factoryMethod() : _objects.Pop(); }

        public void Push(T obj) {
            if (_resetMethod != null) _resetMethod(obj);
            _objects.Push(obj);
        }
    }
}
