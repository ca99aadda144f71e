// Stand-in for Entitas: an entity keeps its components by index, reuses them from per-index pools and raises change events.
using System.Collections.Generic;

namespace Entitas {
    public class Entity : IEntity {
        public event EntityComponentChanged OnComponentAdded, OnComponentRemoved;
        public event EntityComponentReplaced OnComponentReplaced;
        public event EntityReleased OnEntityReleased, OnDestroyEntity;

        public int totalComponents { get; private set; }
        public int creationIndex { get; private set; }
        public bool isEnabled { get; private set; }
        public int retainCount { get; private set; }
        public ContextInfo contextInfo { get; private set; }
        IComponent[] _components;
        Stack<IComponent>[] _componentPools;

        public void Initialize(int creationIndex, int totalComponents, Stack<IComponent>[] componentPools, ContextInfo contextInfo) {
            this.totalComponents = totalComponents;
            _components = new IComponent[totalComponents];
            _componentPools = componentPools;
            this.contextInfo = contextInfo;
            Reactivate(creationIndex);
        }

        public void Reactivate(int creationIndex) {
            this.creationIndex = creationIndex;
            isEnabled = true;
        }

        public void AddComponent(int index, IComponent component) {
            Check(index, false, "add", "It already has one: use Replace");
            _components[index] = component;
            if (OnComponentAdded != null) OnComponentAdded(this, index, component);
        }

        public void RemoveComponent(int index) {
            Check(index, true, "remove", "It does not have one: check has" + Name(index) + " first");
            Replace(index, null);
        }

        public void ReplaceComponent(int index, IComponent component) {
            Check(index, null, "replace", null);
            if (HasComponent(index)) Replace(index, component);
            else if (component != null) AddComponent(index, component);
        }

        void Check(int index, bool? mustHave, string action, string hint) {
            var fail = !isEnabled ? "The entity was destroyed." : mustHave != null && HasComponent(index) != mustHave ? hint : null;
            if (fail != null) throw new EntitasException("Cannot " + action + " component '" + Name(index) + "' of " + this + "!", fail);
        }

        void Replace(int index, IComponent replacement) {
            var previous = _components[index];
            _components[index] = replacement;
            if (replacement != null) {
                if (OnComponentReplaced != null) OnComponentReplaced(this, index, previous, replacement);
            } else if (OnComponentRemoved != null) OnComponentRemoved(this, index, previous);
            if (replacement == previous) return;
            // Shared flag instances are pushed only once, so a pool never fills with copies of one object.
            var pool = GetComponentPool(index);
            // Entitas pushes the previous component onto the pool each time it changes; the check
            // against the top of the pool is the stub's own.
            if (pool.Count == 0 || pool.Peek() != previous) pool.Push(previous);
        }

        public IComponent GetComponent(int index) {
            if (!HasComponent(index))
                throw new EntitasException("Cannot get component '" + Name(index) + "' from " + this + "!", "Check has" + Name(index) + " first.");
            return _components[index];
        }

        public bool HasComponent(int index) { return _components[index] != null; }

        public bool HasComponents(int[] indices) {
            foreach (var i in indices) if (_components[i] == null) return false;
            return true;
        }

        public bool HasAnyComponent(int[] indices) {
            foreach (var i in indices) if (_components[i] != null) return true;
            return false;
        }

        public void RemoveAllComponents() {
            for (int i = 0; i < _components.Length; i++) if (_components[i] != null) Replace(i, null);
        }

        public Stack<IComponent> GetComponentPool(int index) {
            return _componentPools[index] ?? (_componentPools[index] = new Stack<IComponent>());
        }

        /// The generated Add/Replace methods write every field of the instance this returns, so a pooled one is safe.
        public T CreateComponent<T>(int index) where T : new() {
            var pool = GetComponentPool(index);
            return pool.Count > 0 ? (T)pool.Pop() : new T();
        }

        /// <summary>
        /// The owner is ignored and only a count is kept; Entitas by default records each owner and
        /// throws when one owner retains twice or when an owner that never retained calls Release.
        /// </summary>
        public void Retain(object owner) { retainCount++; }

        public void Release(object owner) {
            if (retainCount == 0) throw new EntitasException("Cannot release " + this + "!", "It is not retained.");
            if (--retainCount == 0 && OnEntityReleased != null) OnEntityReleased(this);
        }

        public void Destroy() {
            if (!isEnabled) throw new EntitasException("Cannot destroy " + this + "!", "It was already destroyed.");
            if (OnDestroyEntity != null) OnDestroyEntity(this);
        }

        public void InternalDestroy() {
            isEnabled = false;
            RemoveAllComponents();
            OnComponentAdded = OnComponentRemoved = null;
            OnComponentReplaced = null;
            OnDestroyEntity = null;
        }

        public void RemoveAllOnEntityReleasedHandlers() { OnEntityReleased = null; }

        string Name(int index) {
            return contextInfo != null && index < contextInfo.componentNames.Length ? contextInfo.componentNames[index] : index.ToString();
        }

        public override string ToString() {
            var names = new List<string>();
            for (int i = 0; _components != null && i < _components.Length; i++) if (_components[i] != null) names.Add(Name(i));
            return "Entity_" + creationIndex + "(" + string.Join(", ", names.ToArray()) + ")";
        }
    }
}
