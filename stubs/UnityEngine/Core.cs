// Stands in for the Unity engine (part): time, input, logging, application, scenes, PlayerPrefs,
// JsonUtility, Resources, math and colour values, attributes, assets and the small media components.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// These are set only by Engine.Frame, and each frame uses the fixed step Engine.frameTime;
        /// in Unity the real duration of each frame drives them.
        /// </summary>
        public static float deltaTime, unscaledDeltaTime, time;
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Errors go to the console like plain log lines here, while Unity marks them as errors in
        /// its log.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static void Press(KeyCode key) => pressed.Add(key);
        /// <summary>
        /// This is true only in the frame after Press, the same as GetKeyDown; in Unity GetKey
        /// stays true for as long as the key is held down.
        /// </summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        internal static void BeginFrame() { down.UnionWith(pressed); pressed.Clear(); }
        internal static void EndFrame() => down.Clear();
        internal static void Clear() { pressed.Clear(); down.Clear(); }
    }

    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "standin-persistent");
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; PlayerPrefs.Reload(); }
        }
        public static string productName = "Kitchen";
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool quitRequested;
        /// <summary>
        /// Quit only sets a flag and logs here, while Unity shuts the player down.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("Application.Quit"); }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.Later(() => { op.progress = 0.9f; SceneManagement.SceneManager.LoadScene(levelName); Engine.Later(() => { op.progress = 1f; op.isDone = true; }); });
            return op;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var e in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)))
                        values[e.Key] = e.Value[0] == "i" ? int.Parse(e.Value[1]) : e.Value[0] == "f" ? float.Parse(e.Value[1], System.Globalization.CultureInfo.InvariantCulture) : (object)e.Value[1];
                return values;
            }
        }
        internal static void Reload() => values = null;

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values.ToDictionary(e => e.Key,
            e => e.Value is int i ? new[] { "i", i.ToString() } : e.Value is float f ? new[] { "f", f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) } : new[] { "s", (string)e.Value })));

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        /// <summary>
        /// Each changed value is written to a JSON file at once in this stub, whereas Unity writes
        /// PlayerPrefs to disk on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { if (Values.TryGetValue(key, out object old) && old.Equals(value)) return; Values[key] = value; Save(); }

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
    }

    // Public fields (and [SerializeField] ones) of [Serializable] types, as the engine's serializer takes them.
    public static class JsonUtility
    {
        /// <summary>
        /// Only public fields reach the resolver below, so private fields marked [SerializeField]
        /// are left out here, unlike Unity's JsonUtility, which writes them.
        /// </summary>
        static readonly JsonSerializerOptions plain = Options(false), pretty = Options(true);
        static JsonSerializerOptions Options(bool pretty) => new JsonSerializerOptions
        {
            IncludeFields = true,
            WriteIndented = pretty,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { info =>
            {
                if (info.Kind != JsonTypeInfoKind.Object) return;
                foreach (var p in info.Properties.ToList())
                    if (!(p.AttributeProvider is System.Reflection.FieldInfo f) || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
                        info.Properties.Remove(p);
            } } }
        };
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? pretty : plain);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, plain);
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        /// <summary>
        /// Only files ending in .json or .txt, loaded as TextAsset from a Resources folder beside
        /// the program, are found; any other type gives null here, while Unity also loads sprites,
        /// audio clips and other assets.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            if (typeof(T) != typeof(TextAsset) || !Directory.Exists(dir)) return null;
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault(f => f.EndsWith(".json") || f.EndsWith(".txt"));
            return file == null ? null : (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    // A rotation; the scripts only pass the identity rotation (Euler angles zero).
    public struct Quaternion
    {
        /// <summary>
        /// This is always zero, because this stub keeps no rotation at all, unlike Unity's
        /// Quaternion.
        /// </summary>
        internal Vector3 euler => Vector3.zero;
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1f);
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Here isPlaying stays true until Stop, even after the clip has ended; in Unity it turns
        /// false when a clip that does not loop finishes.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { if (clip != null) isPlaying = true; }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public bool Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The body is empty, so the value is dropped, while Unity sets the parameter on the
        /// animator.
        /// </summary>
        public void SetInteger(string name, int value) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }

        // Between neighbouring keys the curve eases out and in (flat tangents); clamped outside the keys.
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            if (time >= keys[^1].time) return keys[^1].value;
            int i = 1;
            while (keys[i].time < time) i++;
            Keyframe a = keys[i - 1], b = keys[i];
            float t = (time - a.time) / (b.time - a.time);
            return a.value + (b.value - a.value) * t * t * (3f - 2f * t);
        }
    }

    public class Canvas : Behaviour { public int sortingLayerID; }

    public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

    public static class Handheld
    {
        internal static AndroidActivityIndicatorStyle style = AndroidActivityIndicatorStyle.DontShow;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Handheld.style = style;
        public static void StartActivityIndicator() => Debug.Log("Activity indicator " + style);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static Scene active = new Scene { name = "", buildIndex = -1 };

        public static void Register(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName)
        {
            foreach (var s in scenes) if (s.Value.name == sceneName) { LoadScene(s.Key); return; }
            Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!scenes.TryGetValue(sceneBuildIndex, out var s))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Action load = () => { active = new Scene { name = s.name, buildIndex = sceneBuildIndex }; Engine.LoadScene(s.build); };
            // Outside a frame this stub loads the scene at once, while Unity finishes a LoadScene
            // call in the next frame.
            if (Engine.inFrame) Engine.pendingLoad = load; else load();
        }
    }
}
