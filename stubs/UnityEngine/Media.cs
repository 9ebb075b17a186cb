// Stand-in for Unity's assets and plain components: textures and sprites (sizes only), camera (screen and
// world as identity), renderers, Animator (parameters kept, no clips), audio (plays for the clip's length in
// virtual time; samples kept), microphone, particle systems, physics values (velocity moves a 2D body,
// no collision solving), caching, asset bundles and Android JNI (only reached on Android).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        public byte[] data;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        // Reads the size from PNG or JPEG bytes.
        public bool LoadImage(byte[] bytes)
        {
            data = bytes;
            if (bytes == null || bytes.Length < 24) return false;
            if (bytes[0] == 0x89 && bytes[1] == 'P')
            {
                width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
                height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
                return true;
            }
            if (bytes[0] == 0xFF && bytes[1] == 0xD8)
                for (int i = 2; i + 8 < bytes.Length;)
                {
                    if (bytes[i] != 0xFF) return false;
                    int marker = bytes[i + 1], len = bytes[i + 2] << 8 | bytes[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3)
                    {
                        height = bytes[i + 5] << 8 | bytes[i + 6];
                        width = bytes[i + 7] << 8 | bytes[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            return false;
        }
        public void Apply() { }
    }
    public class RenderTexture : Texture { public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; } }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public static string[] GetOSInstalledFontNames() { return new[] { "Arial" }; }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }
    }

    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
    public class Material : Object
    {
        public Color color = Color.white;
        public Shader shader;
        public Texture mainTexture;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { color = source.color; shader = source.shader; mainTexture = source.mainTexture; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material((Shader)null);
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public new Bounds bounds { get { return sprite == null ? new Bounds(transform.position, Vector3.zero) : new Bounds(transform.position, Vector3.Scale(sprite.bounds.size, transform.lossyScale)); } }
    }
    public class LineRenderer : Renderer { }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float orthographicSize = 5f, fieldOfView = 60f;
        public bool orthographic;
        public CameraClearFlags clearFlags;
        public int cullingMask = -1;
        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        public Vector3 WorldToViewportPoint(Vector3 p) { return ScreenToViewportPoint(p); }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(p, Vector3.forward); }
    }

    public class RuntimeAnimatorController : Object { }
    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime, length;
        public bool IsName(string name) { return state == name; }
    }
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly HashSet<string> triggers = new HashSet<string>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public float playbackTime;
        public string state = "";
        public bool keepAnimatorControllerStateOnDisable;
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0f; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void Rebind() { parameters.Clear(); triggers.Clear(); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state, length = 1f }; }
    }

    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, MPEG = 13, OGGVORBIS = 14, WAV = 20 }
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public class AudioClip : Object
    {
        public float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }
        public AudioDataLoadState loadState { get { return AudioDataLoadState.Loaded; } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] buffer, int offsetSamples) { Array.Copy(data, offsetSamples * channels, buffer, 0, Math.Min(buffer.Length, data.Length - offsetSamples * channels)); return true; }
        public bool SetData(float[] buffer, int offsetSamples) { Array.Copy(buffer, 0, data, offsetSamples * channels, Math.Min(buffer.Length, data.Length - offsetSamples * channels)); return true; }
        public bool LoadAudioData() { return true; }

        // Decodes 16-bit PCM WAV bytes; other formats become a one-second silent clip.
        internal static AudioClip FromBytes(string name, byte[] bytes)
        {
            if (bytes != null && bytes.Length > 44 && bytes[0] == 'R' && bytes[8] == 'W')
            {
                int ch = BitConverter.ToInt16(bytes, 22), freq = BitConverter.ToInt32(bytes, 24), pos = 12;
                while (pos + 8 <= bytes.Length)
                {
                    string id = System.Text.Encoding.ASCII.GetString(bytes, pos, 4);
                    int size = BitConverter.ToInt32(bytes, pos + 4);
                    if (id == "data")
                    {
                        size = Math.Min(size, bytes.Length - pos - 8);
                        AudioClip clip = Create(name, size / 2 / ch, ch, freq, false);
                        for (int i = 0; i < size / 2; i++) clip.data[i] = BitConverter.ToInt16(bytes, pos + 8 + i * 2) / 32768f;
                        return clip;
                    }
                    pos += 8 + size;
                }
            }
            return Create(name, 44100, 1, 44100, false);
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake = true;
        [NonSerialized] float startedAt = -1f, pausedAt = -1f, oneShotEnd = -1f;
        public float time
        {
            get { return startedAt < 0 ? 0f : ((pausedAt >= 0 ? pausedAt : Time.time) - startedAt) * pitch; }
            set { startedAt = (pausedAt >= 0 ? pausedAt : Time.time) - value / pitch; }
        }
        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled || pausedAt >= 0) return false;
                if (Time.time < oneShotEnd) return true;
                return startedAt >= 0 && clip != null && (loop || time < clip.length);
            }
        }
        internal override void OnActivated() { if (playOnAwake && clip != null && startedAt < 0) Play(); }
        public void Play() { startedAt = Time.time; pausedAt = -1f; }
        public void PlayOneShot(AudioClip shot) { PlayOneShot(shot, 1f); }
        public void PlayOneShot(AudioClip shot, float volumeScale) { if (shot != null) oneShotEnd = Math.Max(oneShotEnd, Time.time + shot.length / pitch); }
        public void Stop() { startedAt = -1f; pausedAt = -1f; oneShotEnd = -1f; }
        public void Pause() { if (isPlaying) pausedAt = Time.time; }
        public void UnPause() { if (pausedAt >= 0) { startedAt += Time.time - pausedAt; pausedAt = -1f; } }
    }

    // One device; records a clip of the asked length.
    public static class Microphone
    {
        public static string[] devices = { "Microphone" };
        static readonly Dictionary<string, float> recording = new Dictionary<string, float>();
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            recording[deviceName ?? devices[0]] = Time.time;
            return AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
        }
        public static void End(string deviceName) { recording.Remove(deviceName ?? devices[0]); }
        public static bool IsRecording(string deviceName) { return recording.ContainsKey(deviceName ?? devices[0]); }
        public static int GetPosition(string deviceName) { return recording.TryGetValue(deviceName ?? devices[0], out float t) ? (int)((Time.time - t) * 44100) : 0; }
    }

    public class ParticleSystem : Component
    {
        public class MainModule
        {
            public MinMaxGradient startColor;
            public float duration = 5f;
            public bool loop = true;
        }
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
        public MainModule main = new MainModule();
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public enum ForceMode2D { Force, Impulse }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f, mass = 1f, angularVelocity, drag;
        public bool isKinematic, simulated = true;
        public RigidbodyType2D bodyType;
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime; }
        public void MovePosition(Vector2 p) { position = p; }
        internal void Step(float dt) { if (simulated) transform.position += (Vector3)(velocity * dt); }
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true;
        public float mass = 1f;
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / mass : force / mass * Time.fixedDeltaTime; }
    }
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Bounds bounds { get { return new Bounds(transform.position + (Vector3)offset, transform.lossyScale); } }
        public bool OverlapPoint(Vector2 point) { return bounds.Contains(new Vector3(point.x, point.y, bounds.center.z)); }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class PolygonCollider2D : Collider2D { }
    public class Collider : Behaviour { public bool isTrigger; }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        // The first enabled collider whose bounds hold a point along the ray, sampled.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Collider2D[] all = Object.FindObjectsOfType<Collider2D>();
            for (float d = 0; d <= distance; d += distance / 20f)
            {
                Vector2 p = origin + direction.normalized * d;
                foreach (Collider2D c in all) if (c.OverlapPoint(p)) return new RaycastHit2D { collider = c, point = p };
            }
            return new RaycastHit2D();
        }
    }

    public class Cache
    {
        public long spaceOccupied;
        public string path = "";
        public bool valid = true;
    }
    public static class Caching
    {
        public static Cache defaultCache = new Cache();
        public static Cache currentCacheForWriting = defaultCache;
        public static bool ClearCache() { defaultCache.spaceOccupied = 0; return true; }
    }
    public class AssetBundle : Object
    {
        public readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public T LoadAsset<T>(string name) where T : Object { return assets.TryGetValue(name, out Object o) ? o as T : null; }
        public Object LoadAsset(string name) { return LoadAsset<Object>(name); }
        public string[] GetAllAssetNames() { return assets.Keys.ToArray(); }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new PlatformNotSupportedException("Android only"); }
        public T Call<T>(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
        public void Call(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
        public T GetStatic<T>(string fieldName) { throw new PlatformNotSupportedException(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw new PlatformNotSupportedException(); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
