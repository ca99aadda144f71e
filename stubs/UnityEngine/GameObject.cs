// Stand-in for the Unity engine: GameObject (active state, components, lookup).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfValue = true;
        public int layer { get; set; }
        /// <summary>
        /// Any string is kept here, unlike Unity, which throws when setting a tag that is not
        /// defined in the project.
        /// </summary>
        public string tag { get; set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            tag = "Untagged";
            isAsset = EngineLoop.buildingAsset;
            AddComponentInternal(typeof(Transform));
            if (!isAsset) EngineLoop.Register(this);
            foreach (var t in components) AddComponent(t);
        }

        public Transform transform { get { return components.Count > 0 ? components[0] as Transform : null; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy { get { return !isAsset && !destroyed && ActiveInTree; } }
        internal bool ActiveInTree
        {
            get { var p = transform.parentT; return activeSelfValue && ((object)p == null || p.go.ActiveInTree); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) EngineLoop.Propagate(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = AddComponentInternal(type);
            if (activeInHierarchy) EngineLoop.Activate(c);
            return c;
        }
        internal Component AddComponentInternal(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if ((object)GetComponent(r.m_Type0) == null) AddComponentInternal(r.m_Type0);
            if (typeof(Transform).IsAssignableFrom(type) && (object)transform != null)
            {
                if (type.IsInstanceOfType(transform)) return transform;
                return Transform.Replace(transform, (Transform)Activator.CreateInstance(type, true));
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            c.isAsset = isAsset;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T && !c.destroyed) return (T)(object)c; return default(T); }
        public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, bool all, List<T> list)
        {
            if (!all && !g.ActiveInTree) return;
            list.AddRange(g.GetComponents<T>());
            foreach (var ch in g.transform.children.ToArray()) Collect(ch.go, all, list);
        }
        public T GetComponentInParent<T>() { return GetComponentsInParent<T>().FirstOrDefault(); }
        public T[] GetComponentsInParent<T>()
        {
            var list = new List<T>();
            // Inactive parents are searched too, unlike Unity, whose overloads without
            // includeInactive pass over inactive objects.
            for (var t = transform; (object)t != null; t = t.parentT) list.AddRange(t.go.GetComponents<T>());
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            if (name.IndexOf('/') >= 0)
            {
                var path = name.TrimStart('/');
                int i = path.IndexOf('/');
                foreach (var r in EngineLoop.RootObjects)
                    if (r.name == path.Substring(0, i) && r.activeInHierarchy)
                    {
                        var t = r.transform.Find(path.Substring(i + 1));
                        if ((object)t != null && t.go.activeInHierarchy) return t.go;
                    }
                return null;
            }
            return EngineLoop.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, unlike Unity, which throws.
            return EngineLoop.LiveObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }
}
