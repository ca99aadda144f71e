// Stand-in for the Unity engine: Instantiate's deep copy, done by copying serialized fields as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Copies an object the way Instantiate does: a GameObject's hierarchy is first rebuilt with
    /// blank components, then each component's serialized fields are copied, with references to
    /// objects in the original tree pointed at their copies, and the new root is activated through
    /// EngineLoop if it is active. Prefabs fills null serialized fields of a hierarchy with empty
    /// values or blank children.
    /// </summary>
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original is Component ? ((Component)original).go : null);
            if ((object)srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, o => o, 0);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject) { EngineLoop.Send(copy, "Awake"); EngineLoop.Send(copy, "OnEnable"); }
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = CreateTree(srcGo, map);
            Func<Object, Object> remap = o => { Object r; return map.TryGetValue(o, out r) ? r : o; };
            foreach (var pair in map)
                if (pair.Key is Component)
                {
                    var r = pair.Key as ISerializationCallbackReceiver;
                    if (r != null) r.OnBeforeSerialize();
                    CopyFields(pair.Key, pair.Value, remap, 0);
                    Prefabs.AfterDeserialize(pair.Value);
                }
            root.name = srcGo.name + "(Clone)";
            if ((object)parent != null) root.transform.SetParent(parent, worldStays);
            if (root.activeInHierarchy) EngineLoop.Propagate(root, true);
            return (object)original == srcGo ? root : map[original];
        }

        static GameObject CreateTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            go.activeSelfValue = src.activeSelfValue;
            map[src] = go;
            if (src.transform is RectTransform) Transform.Replace(go.transform, new RectTransform());
            foreach (var c in src.components)
            {
                if (c.destroyed) continue;
                if (c is Transform) { map[c] = go.transform; continue; }
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var ch in src.transform.children)
            {
                var t = CreateTree(ch.go, map).transform;
                t.parentT = go.transform;
                go.transform.children.Add(t);
            }
            return go;
        }

        internal static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }

        // Unity's rule: public or [SerializeField], not static/readonly/[NonSerialized], of a serializable type.
        // The engine's own components keep all their state fields.
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (IsEngine(f.DeclaringType)) return true;
            return !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializableType(f.FieldType);
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) return false;
            return IsEngine(t) && (t.IsValueType || typeof(UnityEventBase).IsAssignableFrom(t)) || t.IsDefined(typeof(SerializableAttribute), false);
        }

        internal static void CopyFields(object src, object dst, Func<Object, Object> map, int depth)
        {
            for (var t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (IsSerialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        static object CopyValue(object v, Func<Object, Object> map, int depth)
        {
            if (v == null || v is Delegate) return null;
            var t = v.GetType();
            if (v is Object) return map((Object)v);
            if (t.IsPrimitive || t.IsEnum || v is string || depth > 10) return v;
            if (v is UnityEventBase)
            {
                // Listeners added in code stay with the original; the editor's go with the copy.
                var e = Activator.CreateInstance(t, true);
                CopyFields(v, e, map, depth + 1);
                return e;
            }
            var arr = v as Array;
            if (arr != null)
            {
                var a = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) a.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) l.Add(CopyValue(e, map, depth + 1));
                return l;
            }
            var dict = v as IDictionary;
            if (dict != null)
            {
                var d = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict) d[e.Key] = CopyValue(e.Value, map, depth + 1);
                return d;
            }
            if (IsEngine(t) && t.IsValueType) return v;
            if (!t.IsDefined(typeof(SerializableAttribute), false)) return v;
            var copy = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}

namespace UnityEngine
{
    internal static class Prefabs
    {
        internal static void AfterDeserialize(object o)
        {
            var r = o as ISerializationCallbackReceiver;
            if (r != null) EngineLoop.Guard(r.OnAfterDeserialize);
        }

        // Unity's rule for what the inspector shows, minus the engine's own private state.
        static bool Serialized(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
        }

        // Null serialized references to a Component or GameObject get a blank child named after the field, carrying
        // that component; null arrays, lists, strings and serializable classes get empty values, as Unity gives them.
        internal static void FillBlanks(GameObject root, int depth)
        {
            var was = EngineLoop.buildingAsset;
            EngineLoop.buildingAsset = root.isAsset;
            try
            {
                foreach (var c in root.GetComponentsInChildren<Component>(true))
                    for (var t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (Serialized(f) && f.GetValue(c) == null) Fill(c, f, depth);
            }
            finally { EngineLoop.buildingAsset = was; }
        }

        static void Fill(Component c, FieldInfo f, int depth)
        {
            var t = f.FieldType;
            if (t == typeof(string)) f.SetValue(c, "");
            else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            else if ((t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) && depth < 3)
            {
                // Unity leaves a null GameObject or component reference null; this stub instead
                // builds a child named after the field, at most three levels deep, e.g. depth 0, 1
                // and 2 fill while depth 3 leaves the field null.
                var go = new GameObject(f.Name);
                go.transform.SetParent(c.transform, false);
                if (c.transform is RectTransform) go.AddComponentInternal(typeof(RectTransform));
                if (typeof(UI.Selectable).IsAssignableFrom(t)) go.AddComponentInternal(typeof(UI.Image)); // its target graphic, as a UI control has
                object v = t == typeof(GameObject) ? go : (object)go.AddComponentInternal(t);
                f.SetValue(c, v);
                FillBlanks(go, depth + 1);
                if (depth == 0 && go.activeInHierarchy) EngineLoop.Propagate(go, true);
            }
            else if (!typeof(Object).IsAssignableFrom(t) && Cloner.IsSerializableType(t) && !t.IsValueType && !t.IsArray
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                f.SetValue(c, Activator.CreateInstance(t, true));
        }
    }
}
