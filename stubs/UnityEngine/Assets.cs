// Stand-in for the Unity engine: assets as blank placeholders, ScriptableObject, and components kept as plain state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds Unity's asset, rendering, particle, animation, UI and audio classes as plain state:
    /// nothing is drawn, simulated or heard, and values are kept only so the calling code can read
    /// them back.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            EngineLoop.Send(so, "Awake");
            EngineLoop.Send(so, "OnEnable");
            return so;
        }
    }

    public interface ISerializationCallbackReceiver { void OnBeforeSerialize(); void OnAfterDeserialize(); }

    public class Texture : Object { }
    public sealed class Texture2D : Texture
    {
        static Texture2D white;
        public static Texture2D whiteTexture { get { return white ?? (white = new Texture2D { name = "white" }); } }
    }
    public sealed class Sprite : Object { public Texture2D texture { get; internal set; } }
    public sealed class Font : Object { }
    public sealed class AudioClip : Object { public float length { get; internal set; } }
    public class TextAsset : Object { public string text { get; internal set; } }
    public sealed class AnimationClip : Object { }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            Shader s;
            // Any name gives a shader, made and cached on first use, unlike Unity, where an
            // unknown name gives null.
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
        public Texture mainTexture
        {
            get { Texture t; return textures.TryGetValue("_MainTex", out t) ? t : null; }
            set { textures["_MainTex"] = value; }
        }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public Color GetColor(string n) { Color c; return colors.TryGetValue(n, out c) ? c : Color.white; }
        public void SetColor(string n, Color value) { colors[n] = value; }
        /// <summary>
        /// _Color and _MainTex count as present whatever the shader, unlike Unity, where the answer
        /// depends on the shader's properties.
        /// </summary>
        public bool HasProperty(string n) { return n == "_Color" || n == "_MainTex" || colors.ContainsKey(n); }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        Material materialValue;
        [NonSerialized] bool ownMaterial;
        // Like Unity, the first read makes this renderer's own copy of a shared material.
        public Material material
        {
            get
            {
                if (!ownMaterial && materialValue != null) { materialValue = new Material(materialValue); ownMaterial = true; }
                return materialValue;
            }
            set { materialValue = value; ownMaterial = true; }
        }
    }
    public sealed class ParticleSystemRenderer : Renderer { }

    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemAnimationType { WholeSheet, SingleRow }

    // Nothing is simulated: a particle system here holds no particles; playing is kept as state.
    public sealed class ParticleSystem : Component
    {
        MainModule mainValue = new MainModule { maxParticles = 1000 };
        public struct MainModule
        {
            public ParticleSystemScalingMode scalingMode { get; set; }
            public ParticleSystemSimulationSpace simulationSpace { get; set; }
            public int maxParticles { get; set; }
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
            public Color32 GetCurrentColor(ParticleSystem system) { return new Color32(255, 255, 255, 255); }
            public float GetCurrentSize(ParticleSystem system) { return 1f; }
        }
        public MainModule main { get { return mainValue; } }
        public TextureSheetAnimationModule textureSheetAnimation { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { foreach (var p in GetComponentsInChildren<ParticleSystem>()) p.isPlaying = true; }
        public void Stop() { foreach (var p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = false; }
        /// <summary>
        /// Simulate does nothing and GetParticles always returns 0 without touching the array,
        /// where Unity advances the system and fills the array with its live particles.
        /// </summary>
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep) { }
        public int GetParticles(Particle[] particles) { return 0; }
    }

    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
        public float normalizedTime { get; internal set; }
    }

    // Parameters and the played state are kept; a state lasts StateLength seconds of Update time.
    public class Animator : Behaviour
    {
        public const float StateLength = 1f;
        [NonSerialized] Dictionary<string, object> parameters;
        [NonSerialized] float stateTime;
        Dictionary<string, object> Params { get { return parameters ?? (parameters = new Dictionary<string, object>()); } }
        public string CurrentState { get; private set; }
        public void Play(string stateName) { CurrentState = stateName; stateTime = 0f; }
        public void Update(float deltaTime) { stateTime += deltaTime; }
        /// <summary>
        /// The layer index is ignored and every state has length StateLength, where Unity reports
        /// the playing clip's length per layer; normalizedTime keeps growing past 1, e.g. 2.5
        /// seconds of Update gives 2.5.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { length = StateLength, normalizedTime = stateTime / StateLength }; }
        /// <summary>
        /// A trigger stays true until ResetTrigger here; in Unity a transition that uses it clears
        /// it.
        /// </summary>
        public void SetTrigger(string name) { Params[name] = true; }
        public void ResetTrigger(string name) { Params[name] = false; }
        public void SetBool(string name, bool value) { Params[name] = value; }
        public void SetInteger(string name, int value) { Params[name] = value; }
        public void SetFloat(string name, float value) { Params[name] = value; }
        public bool GetBool(string name) { object v; return Params.TryGetValue(name, out v) && v is bool && (bool)v; }
        public int GetInteger(string name) { object v; return Params.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public float GetFloat(string name) { object v; return Params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Camera : Behaviour
    {
        // The enabled camera on an active object tagged "MainCamera", as in Unity.
        public static Camera main
        {
            get
            {
                foreach (var g in GameObject.FindGameObjectsWithTag("MainCamera")) { var c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
                return null;
            }
        }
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
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component { }

    public sealed class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            var world = cam == null ? new Vector3(screenPoint.x, screenPoint.y, 0) : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0));
            localPoint = rect.InverseTransformPoint(world);
            // Always true here; Unity gives false when the screen point cannot be projected onto
            // the rectangle's plane.
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        // The names of the clips played, in order.
        public static readonly List<string> Played = new List<string>();
        [NonSerialized] bool playing, paused;
        [NonSerialized] float startedAt;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public bool isPlaying { get { return playing && !paused && (loop || clip == null || Time.time - startedAt < clip.length); } }
        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay)
        {
            playing = true; paused = false; startedAt = Time.time + delay;
            Played.Add(clip == null ? "" : clip.name);
        }
        public void Stop() { playing = paused = false; }
        public void Pause() { paused = true; }
        public void UnPause() { paused = false; }
    }
}
