// Stand-in for the Unity engine: assets as blank placeholders, ScriptableObject, and components kept as plain state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            EngineLoop.Send(so, "Awake");
            EngineLoop.Send(so, "OnEnable");
            return so;
        }
    }

    public interface ISerializationCallbackReceiver { void OnBeforeSerialize(); void OnAfterDeserialize(); }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }
    public sealed class Texture2D : Texture
    {
        static Texture2D white;
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public static Texture2D whiteTexture { get { return white ?? (white = new Texture2D(4, 4) { name = "white" }); } }
    }
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture.name }; }
    }
    public sealed class Font : Object { }
    public sealed class AudioClip : Object { public float length { get; set; } }
    public class TextAsset : Object
    {
        public string text { get; set; }
        public byte[] bytes { get; set; }
    }
    public class Motion : Object { }
    public sealed class AnimationClip : Motion { public float length { get; set; } }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            Shader s;
            if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; renderQueue = source.renderQueue;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
            mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale;
        }
        Material() : this((Shader)null) { }
        public Shader shader { get; set; }
        public int renderQueue { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public Color GetColor(string n) { Color c; return colors.TryGetValue(n, out c) ? c : Color.white; }
        public void SetColor(string n, Color value) { colors[n] = value; }
        public Texture GetTexture(string n) { Texture t; return textures.TryGetValue(n, out t) ? t : null; }
        public void SetTexture(string n, Texture value) { textures[n] = value; }
        public bool HasProperty(string n) { return n == "_Color" || n == "_MainTex" || colors.ContainsKey(n) || textures.ContainsKey(n); }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        Material materialValue;
        public Material sharedMaterial { get { return materialValue; } set { materialValue = value; } }
        // Like Unity, the first read makes this renderer's own copy of a shared material.
        [NonSerialized] bool ownMaterial;
        public Material material
        {
            get
            {
                if (!ownMaterial && materialValue != null) { materialValue = new Material(materialValue); ownMaterial = true; }
                return materialValue;
            }
            set { materialValue = value; ownMaterial = true; }
        }
        public int sortingOrder { get; set; }
    }
    public sealed class ParticleSystemRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemAnimationType { WholeSheet, SingleRow }

    // No simulation: a particle system here never holds particles; Play/Stop are kept as state.
    public sealed class ParticleSystem : Component
    {
        MainModule mainValue = new MainModule { maxParticles = 1000 };
        public struct MainModule
        {
            public ParticleSystemScalingMode scalingMode { get; set; }
            public ParticleSystemSimulationSpace simulationSpace { get; set; }
            public int maxParticles { get; set; }
            public float duration { get; set; }
            public bool loop { get; set; }
        }
        public struct TextureSheetAnimationModule
        {
            public bool enabled { get; set; }
            public ParticleSystemAnimationType animation { get; set; }
            public int numTilesX { get; set; }
            public int numTilesY { get; set; }
            public int cycleCount { get; set; }
            public int rowIndex { get; set; }
        }
        public struct Particle
        {
            public Vector3 position { get; set; }
            public float rotation { get; set; }
            public float remainingLifetime { get; set; }
            public float startLifetime { get; set; }
            public Color32 startColor { get; set; }
            public float startSize { get; set; }
            public Color32 GetCurrentColor(ParticleSystem system) { return startColor; }
            public float GetCurrentSize(ParticleSystem system) { return startSize; }
        }
        public MainModule main { get { return mainValue; } }
        public TextureSheetAnimationModule textureSheetAnimation { get; set; }
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public float time { get; private set; }
        public int particleCount { get { return 0; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { isPlaying = true; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { isPlaying = false; if (withChildren) foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { }
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep) { time = restart ? t : time + t; }
        public int GetParticles(Particle[] particles) { return 0; }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public float length { get; internal set; }
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) { return stateName == name; }
    }

    // Parameters and the played state are kept; states last `StateLength` seconds of Update time.
    public class Animator : Behaviour
    {
        public const float StateLength = 1f;
        [NonSerialized] Dictionary<string, object> parameters;
        [NonSerialized] string state = "";
        [NonSerialized] float stateTime;
        Dictionary<string, object> Params { get { return parameters ?? (parameters = new Dictionary<string, object>()); } }
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public string CurrentState { get { return state; } }
        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateTime = normalizedTime * StateLength; }
        public void Update(float deltaTime) { stateTime += deltaTime * speed; }
        public void Rebind() { state = ""; stateTime = 0; Params.Clear(); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { stateName = state, length = StateLength, normalizedTime = stateTime / StateLength };
        }
        public void SetTrigger(string name) { Params[name] = true; }
        public void ResetTrigger(string name) { Params[name] = false; }
        public void SetBool(string name, bool value) { Params[name] = value; }
        public void SetInteger(string name, int value) { Params[name] = value; }
        public void SetFloat(string name, float value) { Params[name] = value; }
        public bool GetBool(string name) { object v; return Params.TryGetValue(name, out v) && v is bool && (bool)v; }
        public int GetInteger(string name) { object v; return Params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public float GetFloat(string name) { object v; return Params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
    }
    public class RuntimeAnimatorController : Object { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera")) { var c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
                return null;
            }
        }
        public float orthographicSize { get; set; } = 5f;
        public bool orthographic { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        // A plain projection: one world unit is one pixel, the camera's position is the screen centre.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.InverseTransformPoint(position);
            return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.TransformPoint(new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z));
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        public Color GetColor() { return color; }
        public void SetColor(Color c) { color = c; }
        Color color = Color.white;
        public float GetAlpha() { return color.a; }
        public void SetAlpha(float a) { color.a = a; }
    }

    public sealed class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            var world = cam == null ? new Vector3(screenPoint.x, screenPoint.y, 0) : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 p;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out p) && rect.rect.Contains(p);
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public float time { get; set; }
        public bool isPlaying { get { return playing && !paused && (loop || clip == null || Time.time - startedAt < clip.length); } }
        [NonSerialized] bool playing, paused;
        [NonSerialized] float startedAt;
        // What was played, in order, for whoever wants to see the sound track.
        public static readonly List<string> Played = new List<string>();
        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay)
        {
            playing = true; paused = false; startedAt = Time.time + delay;
            Played.Add(clip == null ? "" : clip.name);
        }
        public void PlayOneShot(AudioClip c) { Played.Add(c == null ? "" : c.name); }
        public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
    }

    public sealed class AudioListener : Behaviour { public static float volume { get; set; } = 1f; }
}
