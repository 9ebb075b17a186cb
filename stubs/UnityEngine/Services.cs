// Stand-in for Unity's static services: Time (a virtual clock), Debug (console lines), Application,
// PlayerPrefs (a dictionary kept under persistentDataPath), Resources, Random, Input (state the host sets),
// Screen, JsonUtility (Newtonsoft.Json with Unity's field rules).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public const float step = 0.02f;
        public static float time, realtimeSinceStartup;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = step;
        /// <summary>
        /// Each frame is a fixed 0.02 seconds scaled by timeScale here, unlike Unity, where
        /// deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get { return step * timeScale; } }
        /// <summary>
        /// realtimeSinceStartup moves by the same fixed step per frame rather than following the
        /// wall clock as in Unity.
        /// </summary>
        internal static void Advance() { time += deltaTime; realtimeSinceStartup += step; }
        internal static void Reset() { time = realtimeSinceStartup = 0; timeScale = 1; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
        /// <summary>
        /// Empty body: nothing is drawn, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string dataPath;
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null) persistentDataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), productName);
                return dataPath;
            }
            // The path can be set here and setting it reloads PlayerPrefs from the new folder,
            // unlike Unity, where persistentDataPath is read-only.
            set { dataPath = value; Directory.CreateDirectory(value); PlayerPrefs.Load(); }
        }
        public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "cache"); } }
        public static string productName = "Program";
        public static string version = "1.0";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Only logs a line, unlike Unity, which closes the running player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string File_ { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        internal static void Load()
        {
            string f = File_;
            values = File.Exists(f) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(f)) : new Dictionary<string, object>();
        }
        static Dictionary<string, object> Values { get { if (values == null) Load(); return values; } }
        static object Get(string key) { return Values.TryGetValue(key, out object v) ? v : null; }
        /// <summary>
        /// Every set writes the file at once, unlike Unity, which writes preferences on
        /// PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        static void Save() { File.WriteAllText(File_, JsonConvert.SerializeObject(values)); }
        public static bool HasKey(string key) { return Get(key) != null; }
        public static string GetString(string key, string defaultValue = "") { object v = Get(key); return v == null ? defaultValue : v.ToString(); }
        public static int GetInt(string key, int defaultValue = 0) { object v = Get(key); return v == null ? defaultValue : Convert.ToInt32(v); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        // A registered asset; else a sprite, texture or clip is a blank placeholder named after its path,
        // and a text asset is read from a file of that path under the host's resources folder.
        public static string folder = "Resources";
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        static Object Load(string path, Type type)
        {
            if (EngineHost.resources.TryGetValue(path, out Object o) && type.IsInstanceOfType(o)) return o;
            // A path with no asset of that type gives a placeholder here, unlike Unity, which
            // returns null.
            if (type == typeof(Sprite)) { Sprite s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero); s.name = path; return s; }
            if (type == typeof(AudioClip)) return AudioClip.Create(path, 44100, 1, 44100, false);
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .FirstOrDefault(f => Path.ChangeExtension(Path.GetRelativePath(folder, f), null).Replace('\\', '/') == path) : null;
            if (file != null && (type == typeof(Object) || type == typeof(TextAsset))) return new TextAsset(File.ReadAllText(file)) { name = path };
            return null;
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// The result is always below max here because NextDouble never reaches 1, unlike Unity,
        /// where max is inclusive for floats.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }

        // Host side: press or release a mouse button (down and up last one frame).
        public static void SetMouseButton(int button, bool pressed) { if (held[button] != pressed) (pressed ? down : up)[button] = true; held[button] = pressed; }
        internal static void EndFrame() { Array.Clear(down, 0, 3); Array.Clear(up, 0, 3); }
        internal static void Reset() { EndFrame(); Array.Clear(held, 0, 3); mousePosition = Vector3.zero; }
    }

    /// <summary>
    /// Fixed, writable sizes in this stub, unlike Unity, where width and height are read-only and
    /// follow the real display.
    /// </summary>
    public static class Screen { public static int width = 1920, height = 1080; }

    public static class JsonUtility
    {
        // Unity's rules: public and [SerializeField] fields of [Serializable] types; missing fields keep their defaults.
        class UnityRules : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                List<MemberInfo> list = new List<MemberInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Supported(f.FieldType)) list.Add(f);
                return list;
            }
            static bool Supported(Type t)
            {
                if (t.IsArray) return Supported(t.GetElementType());
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Supported(t.GetGenericArguments()[0]);
                return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsSerializable && !t.IsGenericType && !typeof(System.Collections.IDictionary).IsAssignableFrom(t);
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityRules(),
            NullValueHandling = NullValueHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Error = (s, e) => { if (e.CurrentObject != null) e.ErrorContext.Handled = true; }
        };
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }
    }
}
