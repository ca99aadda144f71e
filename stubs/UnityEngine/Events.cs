// Stand-in for the Unity engine: UnityEngine.Events (UnityEvent, UnityAction).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    // A listener wired in the editor: a method of an object, kept in the scene or prefab. In a prefab's JSON:
    // "onClick": {"m_PersistentCalls": [{"target": {"ref": ".", "type": "SomeView"}, "methodName": "OnClicked"}]}.
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] readonly List<Delegate> calls = new List<Delegate>();
        [SerializeField] List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
        protected void Add(Delegate d) { if (d != null) calls.Add(d); }
        protected void Remove(Delegate d) { int i = calls.LastIndexOf(d); if (i >= 0) calls.RemoveAt(i); }
        public void RemoveAllListeners() { calls.Clear(); }
        // A listener that throws is logged and the others still run, as in Unity.
        protected void Fire(Action<Delegate> invoke, params object[] args)
        {
            // The editor's listeners first, then those added in code, as Unity calls them.
            foreach (var p in m_PersistentCalls.ToArray())
                try
                {
                    if (p.target == null) continue;
                    var m = p.target.GetType().GetMethod(p.methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null,
                        Type.EmptyTypes, null);
                    if (m != null) m.Invoke(p.target, null);
                    else p.target.GetType().GetMethod(p.methodName).Invoke(p.target, args);
                }
                catch (Exception e) { Debug.LogException(e.InnerException ?? e); }
            foreach (var d in calls.ToArray())
                try { invoke(d); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { Fire(d => ((UnityAction)d)()); }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { Fire(d => ((UnityAction<T0>)d)(arg0), arg0); }
    }
}
