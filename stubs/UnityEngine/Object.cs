// Stand-in for the Unity engine: Object (destroyed == null), Component, Behaviour and the script attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal bool destroyed, isAsset;
        /// <summary>
        /// The id stays internal here. Unity exposes it through GetInstanceID(), which this stub
        /// does not have.
        /// </summary>
        [NonSerialized] internal int instanceId = ++nextId;
        [NonSerialized] string objName = "";

        public string name
        {
            get { var c = this as Component; return c != null && (object)c.go != null ? c.go.name : objName; }
            set { var c = this as Component; if (c != null && (object)c.go != null) c.go.name = value; else objName = value; }
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return instanceId; }
        public override bool Equals(object other) { var o = other as Object; return (other == null || (object)o != null) && this == o; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null, bn = (object)b == null;
            if (an && bn) return true;
            if (bn) return a.destroyed;
            if (an) return b.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if ((object)obj != null) EngineLoop.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if ((object)obj != null) EngineLoop.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target) { } // one scene only: nothing is unloaded

        /// <summary>
        /// There is no overload that takes a position and a rotation, unlike Unity's
        /// Instantiate(original, position, rotation).
        /// </summary>
        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Clone(original, parent, instantiateInWorldSpace); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (var go in EngineLoop.LiveObjects())
                if (go.activeInHierarchy)
                {
                    if (type.IsInstanceOfType(go)) list.Add(go);
                    foreach (var c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
                }
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return (object)go == null ? null : go.transform; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabledSelf = true;
        public bool enabled
        {
            get { return enabledSelf; }
            set
            {
                if (enabledSelf == value) return;
                enabledSelf = value;
                var mb = this as MonoBehaviour;
                if ((object)mb != null && (object)go != null && mb.awoken && go.activeInHierarchy && !destroyed)
                {
                    if (value) { EngineLoop.Send(mb, "OnEnable"); EngineLoop.QueueStart(mb); }
                    else EngineLoop.Send(mb, "OnDisable");
                }
            }
        }
        public bool isActiveAndEnabled { get { return enabledSelf && (object)go != null && go.activeInHierarchy; } }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    /// <summary>
    /// The tooltip text is dropped. Unity's TooltipAttribute keeps it in a public tooltip field.
    /// </summary>
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    /// <summary>
    /// Only one type can be given. Unity's RequireComponent also has constructors for two and three
    /// types, which it stores in m_Type1 and m_Type2.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    /// <summary>
    /// The menu name is dropped. Unity's AddComponentMenu keeps it.
    /// </summary>
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
