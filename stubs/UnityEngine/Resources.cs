// Stand-in for the Unity engine: Resources, building prefabs and ScriptableObjects from plain JSON files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    // File format (one file per resource, under Resources/, path without extension as in Unity):
    //   <path>.json  prefab:  {"name":"X","active":true,"tag":"T","layer":0,
    //                          "components":[{"type":"Namespace.Type","fields":{"field":value}}],"children":[...]}
    //                scriptable object: {"scriptable":"Type","fields":{...}};  placeholder: {"placeholder":"Material"}
    //   a value: number, string, bool, array, object (a serializable class), [x,y(,z,w)] for vectors and colours,
    //   {"ref":"child/path"} or {"ref":"child/path","type":"Button"} inside the prefab, {"asset":"Resources/path"}.
    //   Other files: .png/.jpg (Texture2D, Sprite), .wav/.mp3/.ogg (AudioClip), .mat (Material), .ttf/.otf (Font),
    //   anything as TextAsset.
    public sealed class Resources
    {
        static string root;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly Type[] placeholders = { typeof(Sprite), typeof(Texture), typeof(Texture2D), typeof(AudioClip), typeof(Material),
            typeof(Font), typeof(Shader), typeof(AnimationClip) };

        public static string Root
        {
            get { return root ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"); }
            set { root = value; }
        }
        internal static void ClearCache() { cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = path.ToLowerInvariant() + "|" + systemTypeInstance.FullName;
            Object o;
            if (cache.TryGetValue(key, out o) && o) return o;
            o = LoadFile(FindFile(path, systemTypeInstance), path, systemTypeInstance);
            if (o != null) cache[key] = o;
            return o;
        }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var dir = ResolveDir(path);
            if (dir == null) return new Object[0];
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => f.Substring(Root.Length).TrimStart('/', '\\').Replace('\\', '/'))
                .Select(f => f.Substring(0, f.Length - Path.GetExtension(f).Length)).Distinct()
                .Select(p => Load(p, systemTypeInstance)).Where(o => o != null).ToArray();
        }
        // Loads at once: the request is done when it is returned.
        public static ResourceRequest LoadAsync(string path) { return LoadAsync<Object>(path); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest { asset = Load<T>(path), done = true }; }

        static string ResolveDir(string rel)
        {
            var dir = Root;
            foreach (var part in rel.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!Directory.Exists(dir)) return null;
                var exact = Path.Combine(dir, part);
                dir = Directory.Exists(exact) ? exact
                    : Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase));
                if (dir == null) return null;
            }
            return Directory.Exists(dir) ? dir : null;
        }

        static string FindFile(string path, Type type)
        {
            path = path.Replace('\\', '/');
            int slash = path.LastIndexOf('/');
            var dir = ResolveDir(slash < 0 ? "" : path.Substring(0, slash));
            if (dir == null) return null;
            var name = path.Substring(slash + 1);
            var files = Directory.GetFiles(dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => Path.GetFileNameWithoutExtension(f) == name ? 0 : 1).ToList();
            bool wantsFile = typeof(TextAsset).IsAssignableFrom(type) || placeholders.Contains(type);
            return files.OrderBy(f => (Path.GetExtension(f).ToLowerInvariant() == ".json") == wantsFile ? 1 : 0).FirstOrDefault();
        }

        static Object LoadFile(string file, string path, Type type)
        {
            var name = Path.GetFileName(path);
            // When no file matches, the sprite, texture, audio clip, material, font, shader and
            // animation clip types still get a blank object carrying the last path segment as its
            // name, whereas Unity's Resources.Load returns null for a path with no asset.
            if (file == null) return placeholders.Contains(type) ? Placeholder(type, name) : null;
            Object o;
            var ext = Path.GetExtension(file).ToLowerInvariant();
            if (typeof(TextAsset).IsAssignableFrom(type))
                o = new TextAsset { text = File.ReadAllText(file) };
            else if (ext == ".json")
            {
                var j = JObject.Parse(File.ReadAllText(file));
                if (j["scriptable"] != null) o = BuildScriptable(FindType((string)j["scriptable"]), j["fields"] as JObject);
                else if (j["placeholder"] != null) o = Placeholder(FindType((string)j["placeholder"]), name);
                else
                {
                    Object cached;
                    var key = path.ToLowerInvariant() + "|prefab";
                    var go = cache.TryGetValue(key, out cached) && cached ? (GameObject)cached : null;
                    if (go == null)
                    {
                        cache[key] = go = BuildPrefab(j);
                        if (j["name"] == null) go.name = name;
                    }
                    return type == typeof(GameObject) || type == typeof(Object) ? go : (Object)go.GetComponent(type);
                }
            }
            else if (ext == ".png" || ext == ".jpg" || ext == ".jpeg") o = Placeholder(type == typeof(Sprite) ? typeof(Sprite) : typeof(Texture2D), name);
            else if (ext == ".wav" || ext == ".mp3" || ext == ".ogg") o = Placeholder(typeof(AudioClip), name);
            else if (ext == ".mat") o = Placeholder(typeof(Material), name);
            else if (ext == ".ttf" || ext == ".otf") o = Placeholder(typeof(Font), name);
            else o = new TextAsset { text = File.ReadAllText(file) };
            if (o == null) return null;
            if (o.name == "") o.name = name;
            o.isAsset = true;
            return type.IsInstanceOfType(o) ? o : null;
        }

        static Object Placeholder(Type type, string name)
        {
            if (type == null) return null;
            if (type == typeof(Texture)) type = typeof(Texture2D);
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            o.isAsset = true;
            var s = o as Sprite;
            if (s != null) s.texture = new Texture2D { name = name };
            return o;
        }

        static ScriptableObject BuildScriptable(Type type, JObject fields)
        {
            if (type == null) return null;
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.isAsset = true;
            if (fields != null) foreach (var p in fields.Properties()) SetMember(so, p.Name, p.Value, null);
            Prefabs.AfterDeserialize(so);
            EngineLoop.Send(so, "Awake");
            EngineLoop.Send(so, "OnEnable");
            return so;
        }

        // A template: not in the scene and given no life-cycle calls until it is instantiated.
        static GameObject BuildPrefab(JObject j)
        {
            var was = EngineLoop.buildingAsset;
            EngineLoop.buildingAsset = true;
            try
            {
                var late = new List<Action<GameObject>>();
                var go = BuildNode(j, null, late);
                foreach (var a in late) a(go);
                foreach (var c in go.GetComponentsInChildren<Component>(true)) Prefabs.AfterDeserialize(c);
                Prefabs.FillBlanks(go, 0);
                return go;
            }
            finally { EngineLoop.buildingAsset = was; }
        }

        static GameObject BuildNode(JObject j, Transform parent, List<Action<GameObject>> late)
        {
            var go = new GameObject((string)j["name"] ?? "GameObject");
            if (j["active"] != null) go.activeSelfValue = (bool)j["active"];
            if (j["tag"] != null) go.tag = (string)j["tag"];
            if (j["layer"] != null) go.layer = (int)j["layer"];
            if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
            foreach (JObject c in (j["components"] as JArray ?? new JArray()))
            {
                var type = FindType((string)c["type"]);
                if (type == null || !typeof(Component).IsAssignableFrom(type)) { Debug.LogWarning("Resources: no component type " + c["type"]); continue; }
                var existing = Cloner.IsEngine(type) ? go.components.FirstOrDefault(x => x.GetType() == type) : null;
                var comp = existing ?? go.AddComponentInternal(type);
                var fields = c["fields"] as JObject;
                if (fields != null)
                    foreach (var p in fields.Properties())
                    {
                        var p1 = p;
                        late.Add(r => SetMember(comp is Transform ? go.transform : comp, p1.Name, p1.Value, r));
                    }
            }
            foreach (JObject ch in (j["children"] as JArray ?? new JArray())) BuildNode(ch, go.transform, late);
            return go;
        }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Any field, public or private, and any writable property is set by name while walking up
        /// the base classes, with no check for SerializeField or NonSerialized and no look at
        /// FormerlySerializedAs names, whereas Unity's serializer fills only serialized fields and
        /// never properties.
        /// </summary>
        static void SetMember(object target, string name, JToken value, GameObject prefabRoot)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, All);
                if (f != null) { f.SetValue(target, Convert(value, f.FieldType, prefabRoot)); return; }
                var p = t.GetProperty(name, All);
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, prefabRoot), null); return; }
            }
            Debug.LogWarning("Resources: " + target.GetType().Name + " has no field " + name);
        }

        static object Convert(JToken v, Type t, GameObject prefabRoot)
        {
            if (v == null || v.Type == JTokenType.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            var o = v as JObject;
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (o != null && o["ref"] != null) return Ref(prefabRoot, (string)o["ref"], (string)o["type"], t);
                var asset = o != null ? (string)o["asset"] : v.Type == JTokenType.String ? (string)v : null;
                if (asset == null) return null;
                if (asset.StartsWith("Resources/")) asset = asset.Substring(10);
                return Load(asset, t);
            }
            if (t.IsArray)
            {
                var items = ((JArray)v).Select(x => Convert(x, t.GetElementType(), prefabRoot)).ToArray();
                var a = Array.CreateInstance(t.GetElementType(), items.Length);
                Array.Copy(items, a, items.Length);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (System.Collections.IList)Activator.CreateInstance(t);
                foreach (var x in (JArray)v) l.Add(Convert(x, t.GetGenericArguments()[0], prefabRoot));
                return l;
            }
            var arr = v as JArray;
            if (arr != null && t.IsValueType && Cloner.IsEngine(t))
            {
                object box = t == typeof(Color) ? (object)Color.white : Activator.CreateInstance(t);
                var fs = t.GetFields(BindingFlags.Instance | BindingFlags.Public);
                for (int i = 0; i < arr.Count && i < fs.Length; i++) fs[i].SetValue(box, System.Convert.ChangeType((float)arr[i], fs[i].FieldType));
                return box;
            }
            if (o != null && !t.IsPrimitive && t != typeof(string))
            {
                var inst = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(t, true) : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
                foreach (var p in o.Properties()) SetMember(inst, p.Name, p.Value, prefabRoot);
                Prefabs.AfterDeserialize(inst);
                return inst;
            }
            return v.ToObject(t);
        }

        static Object Ref(GameObject prefabRoot, string path, string typeName, Type fieldType)
        {
            var tr = path == "" || path == "." ? prefabRoot.transform : prefabRoot.transform.Find(path);
            if (tr == null) { Debug.LogWarning("Resources: no object at " + path + " in " + prefabRoot.name); return null; }
            var go = tr.gameObject;
            Object r = typeName != null ? go.components.FirstOrDefault(c => c.GetType().Name == typeName || c.GetType().FullName == typeName)
                : fieldType == typeof(GameObject) || fieldType == typeof(Object) ? go : (Object)go.GetComponent(fieldType);
            return fieldType.IsInstanceOfType(r) ? r : null;
        }

        // By full name, else by simple name across the loaded assemblies (engine objects first).
        internal static Type FindType(string name)
        {
            if (name == null) return null;
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            t = asms.Select(a => a.GetType(name, false)).FirstOrDefault(x => x != null);
            if (t == null)
            {
                var all = asms.SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
                    .Where(x => x.Name == name).ToList();
                t = all.FirstOrDefault(x => typeof(Object).IsAssignableFrom(x)) ?? all.FirstOrDefault();
            }
            return types[name] = t;
        }
    }

    public class ResourceRequest : AsyncOperation { public Object asset { get; internal set; } }
}
