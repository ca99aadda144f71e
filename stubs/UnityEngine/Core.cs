// Stand-in for the Unity engine: Time, Debug and its logger, Application, PlayerPrefs, SystemInfo, Screen, Input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's clock, logging, application, preferences, device and input classes for a
    /// process without an engine: Time moves only when Advance is called, logs go to standard
    /// error, and preferences and the device id live in files under persistentDataPath.
    /// </summary>
    public class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        // The engine's clock, not the wall clock: the sum of the frame steps the caller gave.
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void ResetClock() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f; frameCount = 0; timeScale = 1f; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        bool logEnabled { get; set; }
        void Log(LogType logType, object message);
        void Log(object message);
        void Log(string tag, object message);
        void LogWarning(string tag, object message);
        void LogError(string tag, object message);
        void LogFormat(LogType logType, string format, params object[] args);
        void LogException(Exception exception);
    }

    // Writes to standard error, so that standard output stays what the player shows.
    sealed class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public void Log(LogType logType, object message) { LogFormat(logType, "{0}", message == null ? "Null" : message); }
        public void Log(object message) { Log(LogType.Log, message); }
        public void Log(string tag, object message) { Log(LogType.Log, tag + ": " + message); }
        public void LogWarning(string tag, object message) { Log(LogType.Warning, tag + ": " + message); }
        public void LogError(string tag, object message) { Log(LogType.Error, tag + ": " + message); }
        public void LogFormat(LogType logType, string format, params object[] args)
        {
            if (!logEnabled) return;
            var text = args == null || args.Length == 0 ? format : string.Format(format, args);
            Console.Error.WriteLine(logType == LogType.Log ? text : logType + ": " + text);
        }
        public void LogFormat(LogType logType, Object context, string format, params object[] args) { LogFormat(logType, format, args); }
        public void LogException(Exception exception) { if (logEnabled) Console.Error.WriteLine("Exception: " + exception); }
        public void LogException(Exception exception, Object context) { LogException(exception); }
    }

    public class Debug
    {
        public static ILogger unityLogger { get; } = new Logger();
        public static void Log(object message) { unityLogger.Log(LogType.Log, message); }
        public static void LogWarning(object message) { unityLogger.Log(LogType.Warning, message); }
        public static void LogError(object message) { unityLogger.Log(LogType.Error, message); }
        public static void LogException(Exception exception) { unityLogger.LogException(exception); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public class Application
    {
        static string versionValue = "1.0.0";
        internal static string lastOpenedUrl;
        public static string persistentDataPath
        {
            get
            {
                if (EngineLoop.PersistentDataPath == null)
                    EngineLoop.PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
                Directory.CreateDirectory(EngineLoop.PersistentDataPath);
                return EngineLoop.PersistentDataPath;
            }
            set { EngineLoop.PersistentDataPath = value; }
        }
        /// <summary>
        /// Settable here with a default of 1.0.0; in Unity version and platform are read-only
        /// values of the build.
        /// </summary>
        public static string version { get { return versionValue; } set { versionValue = value; } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>
        /// isEditor is always false and isPlaying always true here, where Unity reports where and
        /// whether the game is running.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string LastOpenedUrl { get { return lastOpenedUrl; } }
        /// <summary>
        /// OpenURL and Quit only record the request and print a line; Unity opens the link and
        /// closes the player.
        /// </summary>
        public static void OpenURL(string url) { lastOpenedUrl = url; Console.WriteLine("OpenURL " + url); }
        public static void Quit() { EngineLoop.QuitRequested = true; Console.WriteLine("Application.Quit"); }
    }

    // Kept in a small text file under persistentDataPath: one "type<TAB>key<TAB>value" line per key.
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        internal static void Unload() { prefs = null; }

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (!System.IO.File.Exists(File)) return prefs;
                foreach (var line in System.IO.File.ReadAllLines(File, Encoding.UTF8))
                {
                    var p = line.Split(new[] { '\t' }, 3);
                    if (p.Length < 3) continue;
                    var v = Uri.UnescapeDataString(p[2]);
                    var key = Uri.UnescapeDataString(p[1]);
                    prefs[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
                }
                return prefs;
            }
        }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Prefs)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                var v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(t).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
            }
            System.IO.File.WriteAllText(File, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Each change is written to the file at once, where Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, object value) { Prefs[key] = value; Save(); }
        static T Get<T>(string key, T def) { object v; return Prefs.TryGetValue(key, out v) && v is T ? (T)v : def; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public sealed class SystemInfo
    {
        // A stable id made once per persistentDataPath and kept there.
        public static string deviceUniqueIdentifier
        {
            get
            {
                var file = Path.Combine(Application.persistentDataPath, "device-id.txt");
                if (File.Exists(file)) return File.ReadAllText(file).Trim();
                var id = Guid.NewGuid().ToString("N");
                File.WriteAllText(file, id);
                return id;
            }
        }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static string deviceModel { get { return "PC"; } }
    }

    public sealed class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        /// <summary>
        /// The safe area is always the whole screen here, where Unity reports the device's area
        /// free of notches and rounded corners.
        /// </summary>
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    // Keys pressed by the player for one frame (EngineLoop clears them after the frame).
    public sealed class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static void PressKey(KeyCode key) { down.Add(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }
}
