// Stand-in for the Unity engine: our own frame loop (not Unity API) driving the life of every object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        static readonly List<GameObject> sceneObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        /// <summary>
        /// Each entry pairs an object with the Time.time at which it falls due, so a zero delay is
        /// carried out at the end of the same frame by RunDestroys.
        /// </summary>
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<Action> posted = new List<Action>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static bool buildingAsset;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        public static bool QuitRequested { get; set; }
        public static string PersistentDataPath { get; set; }

        // The live scene's root objects, in creation (sibling) order.
        public static List<GameObject> RootObjects
        {
            get { return LiveObjects().Where(g => (object)g.transform.parentT == null).ToList(); }
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            sceneObjects.RemoveAll(g => g.destroyed);
            return sceneObjects.ToArray();
        }
        internal static void Register(GameObject go) { sceneObjects.Add(go); }
        internal static int RootIndex(GameObject go) { return RootObjects.IndexOf(go); }

        // One frame: time, Start, Update, coroutines and Invoke, LateUpdate, end-of-frame coroutines, destroys.
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            RunStarts();
            var actions = posted.ToArray();
            posted.Clear();
            foreach (var a in actions) Guard(a);
            foreach (var b in Alive()) if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            foreach (var c in coroutines.ToArray()) if (c.Ready(false)) c.Step();
            RunInvokes();
            foreach (var b in Alive()) if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            // Coroutines waiting for the end of the frame step after LateUpdate and before the due
            // destroys; this loop has no rendering step between them.
            foreach (var c in coroutines.ToArray()) if (c.Ready(true)) c.Step();
            RunDestroys();
            Input.down.Clear();
        }

        // Destroys everything and clears the engine's statics, so a new game can start in this process.
        public static void Reset()
        {
            foreach (var g in RootObjects) DestroyNow(g);
            sceneObjects.Clear(); behaviours.Clear(); pendingStart.Clear(); pendingDestroy.Clear();
            coroutines.Clear(); invokes.Clear(); posted.Clear();
            Purchasing.FakeStore.Reset();
            Time.ResetClock();
            PlayerPrefs.Unload();
            Resources.ClearCache();
            QuitRequested = false;
            Application.lastOpenedUrl = null;
            AudioSource.Played.Clear();
            Input.down.Clear();
        }

        // What loading a prefab does to its components, for objects the player builds in code: blank children for
        // null serialized Component/GameObject fields, empty arrays, lists and strings.
        public static void FillBlankFields(GameObject root) { Prefabs.FillBlanks(root, 0); }

        public static void ApplicationPause(bool paused) { foreach (var b in Alive()) Send(b, "OnApplicationPause", paused); }
        public static void ApplicationQuit() { foreach (var b in Alive()) Send(b, "OnApplicationQuit"); }

        static MonoBehaviour[] Alive() { behaviours.RemoveAll(b => b.destroyed); return behaviours.ToArray(); }

        static void RunStarts()
        {
            // Start may add behaviours: those start in this frame too. Disabled ones wait until enabled.
            for (bool any = true; any; )
            {
                any = false;
                foreach (var b in pendingStart.ToArray())
                {
                    if (b.destroyed) { pendingStart.Remove(b); continue; }
                    if (!b.isActiveAndEnabled) continue;
                    pendingStart.Remove(b);
                    b.startQueued = false;
                    b.started = any = true;
                    Send(b, "Start");
                }
            }
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time < i.at) continue;
                // A negative repeat marks a one-shot Invoke, which is dropped before it runs. A
                // repeating one runs at most once per frame and moves on by its rate. With a rate
                // of 0.01 and frames of 0.1, it runs every frame while its due time lags behind
                // Time.time.
                if (i.repeat < 0) invokes.Remove(i); else i.at += Math.Max(i.repeat, 1e-4f);
                var m = FindMethod(i.owner.GetType(), i.method, 0);
                if (m != null) Guard(() => m.Invoke(i.owner, null));
                else Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
        }

        // Runs on the next frame, before Update: how the store stand-in answers "later".
        internal static void Post(Action action) { posted.Add(action); }

        internal static void QueueStart(MonoBehaviour b)
        {
            if (b.started || b.startQueued) return;
            b.startQueued = true;
            pendingStart.Add(b);
        }

        // A component became part of an active hierarchy: Awake once, then OnEnable if enabled.
        internal static void Activate(Component c)
        {
            var b = c as MonoBehaviour;
            if ((object)b == null || b.destroyed || !c.go.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                behaviours.Add(b);
                Send(b, "Awake");
            }
            if (b.enabled && c.go.activeInHierarchy && !b.destroyed)
            {
                Send(b, "OnEnable");
                QueueStart(b);
            }
        }

        static void Deactivate(Component c)
        {
            var b = c as MonoBehaviour;
            if ((object)b == null || !b.awoken) return;
            if (b.enabled) Send(b, "OnDisable");
            b.StopAllCoroutines();
        }

        // go's activeInHierarchy changed to `active`: walk the tree below it.
        internal static void Propagate(GameObject go, bool active)
        {
            if (go.activeInHierarchy != active) return;
            foreach (var c in go.components.ToArray())
            {
                if (go.activeInHierarchy != active) return;
                if (active) Activate(c); else Deactivate(c);
            }
            foreach (var ch in go.transform.children.ToArray())
                if (ch.go.activeSelfValue) Propagate(ch.go, active);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            // Objects scheduled while others are destroyed, such as by OnDestroy with no delay, go
            // in the same frame, but only for ten rounds; any left over wait for the next frame.
            for (int guard = 0; guard < 10; guard++)
            {
                var due = pendingDestroy.Where(p => p.Value <= Time.time).ToList();
                if (due.Count == 0) return;
                pendingDestroy.RemoveAll(p => p.Value <= Time.time);
                foreach (var p in due) DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            var go = obj as GameObject;
            if ((object)go != null)
            {
                if (go.activeInHierarchy) Propagate(go, false);
                DestroyTree(go);
                var p = go.transform.parentT;
                if ((object)p != null) p.children.Remove(go.transform);
                return;
            }
            var c = obj as Component;
            if ((object)c != null)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
                if (c.go.activeInHierarchy && !c.destroyed) Deactivate(c);
                DestroyComponent(c);
                c.go.components.Remove(c);
                return;
            }
            var so = obj as ScriptableObject;
            if ((object)so != null) { Send(so, "OnDisable"); Send(so, "OnDestroy"); }
            obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var ch in go.transform.children.ToArray()) DestroyTree(ch.go);
            foreach (var c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            var b = c as MonoBehaviour;
            if ((object)b != null)
            {
                b.StopAllCoroutines();
                b.CancelInvoke();
                if (b.awoken) Send(b, "OnDestroy");
            }
            c.destroyed = true;
        }

        // Message methods are found by name on the most derived class that declares them, private ones too.
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            Dictionary<string, MethodInfo> byName;
            if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo>();
            var key = name + argCount;
            MethodInfo m;
            if (byName.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount && !x.IsGenericMethodDefinition);
            // A type without the method caches null as well, so each later Send of that message to
            // that type costs one dictionary lookup.
            byName[key] = m;
            return m;
        }

        internal static void Send(Object target, string message, params object[] args)
        {
            var m = FindMethod(target.GetType(), message, args.Length);
            if (m != null) Guard(() => m.Invoke(target, args.Length == 0 ? null : args));
        }

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
