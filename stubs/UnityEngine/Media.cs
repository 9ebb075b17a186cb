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
    }

    public class Texture2D : Texture
    {
        public byte[] data;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        // Reads the size from PNG or JPEG bytes.
        public bool LoadImage(byte[] bytes)
        {
            // Unity decodes the pixels into the texture; this stub only keeps the raw bytes in
            // data and sets width and height from the PNG or JPEG header.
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
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        /// <summary>
        /// Unity asks the operating system for its fonts; this stub always reports the single name
        /// Arial.
        /// </summary>
        public static string[] GetOSInstalledFontNames() { return new[] { "Arial" }; }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }
    }

    public class Material : Object { public Color color = Color.white; }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        /// <summary>
        /// Unity gives the bounds of the drawn geometry; this stub takes the transform's lossyScale
        /// as the size, whatever is drawn.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public new Bounds bounds { get { return sprite == null ? new Bounds(transform.position, Vector3.zero) : new Bounds(transform.position, Vector3.Scale(sprite.bounds.size, transform.lossyScale)); } }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); } }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly HashSet<string> triggers = new HashSet<string>();
        public float playbackTime;
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void Rebind() { parameters.Clear(); triggers.Clear(); }
    }

    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, MPEG = 13, OGGVORBIS = 14, WAV = 20 }
    public class AudioClip : Object
    {
        public float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] buffer, int offsetSamples) { Array.Copy(data, offsetSamples * channels, buffer, 0, Math.Min(buffer.Length, data.Length - offsetSamples * channels)); return true; }
        public bool SetData(float[] buffer, int offsetSamples) { Array.Copy(buffer, 0, data, offsetSamples * channels, Math.Min(buffer.Length, data.Length - offsetSamples * channels)); return true; }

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

    public class AudioListener : Behaviour { }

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
        /// <summary>
        /// volumeScale is ignored here, unlike Unity, which scales the one-shot's loudness by it;
        /// only the end time of the longest one-shot is kept, at the clip length divided by pitch.
        /// </summary>
        public void PlayOneShot(AudioClip shot, float volumeScale) { if (shot != null) oneShotEnd = Math.Max(oneShotEnd, Time.time + shot.length / pitch); }
        public void Stop() { startedAt = -1f; pausedAt = -1f; oneShotEnd = -1f; }
        public void Pause() { if (isPlaying) pausedAt = Time.time; }
    }

    // One device unless the host sets more; records a clip of the asked length, holding what the device hears.
    public static class Microphone
    {
        public static string[] devices = { "Microphone" };
        // Host side: the samples a device hears, repeated over the clip; a device not here hears silence.
        public static readonly Dictionary<string, float[]> heard = new Dictionary<string, float[]>();
        static readonly Dictionary<string, float> recording = new Dictionary<string, float>();
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            recording[deviceName ?? devices[0]] = Time.time;
            // The loop argument is ignored, and the whole clip is filled at once here, unlike
            // Unity, where the clip fills over time as the device records.
            AudioClip clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            if (heard.TryGetValue(deviceName ?? devices[0], out float[] sound))
                for (int i = 0; i < clip.data.Length; i++) clip.data[i] = sound[i % sound.Length];
            return clip;
        }
        public static void End(string deviceName) { recording.Remove(deviceName ?? devices[0]); }
        internal static void Reset() { devices = new[] { "Microphone" }; heard.Clear(); recording.Clear(); }
    }

    public class ParticleSystem : Component
    {
        public class MainModule
        {
            public MinMaxGradient startColor;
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
    public enum ForceMode { Force, VelocityChange }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f, mass = 1f;
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.fixedDeltaTime; }
        /// <summary>
        /// Only velocity moves the body: gravityScale is never applied, unlike Unity, where gravity
        /// scaled by it accelerates the body.
        /// </summary>
        internal void Step(float dt) { transform.position += (Vector3)(velocity * dt); }
    }
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.VelocityChange ? force : force / mass * Time.fixedDeltaTime; }
    }
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        /// <summary>
        /// BoxCollider2D.size, CircleCollider2D.radius and any polygon shape are ignored here,
        /// unlike Unity, where the bounds come from the collider's shape; this stub uses the
        /// transform's lossyScale as a box.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position + (Vector3)offset, transform.lossyScale); } }
        public bool OverlapPoint(Vector2 point) { return bounds.Contains(new Vector3(point.x, point.y, bounds.center.z)); }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class PolygonCollider2D : Collider2D { }
    public class Collider : Behaviour { public bool isTrigger; }
    public class BoxCollider : Collider { }
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }
    public static class Physics2D
    {
        // The first enabled collider on the mask's layers whose bounds hold a point along the ray, sampled.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Collider2D[] all = Object.FindObjectsOfType<Collider2D>().Where(c => (1 << c.gameObject.layer & layerMask) != 0).ToArray();
            // Unity casts exactly, but this stub tests 21 evenly spaced points, so a distance of
            // 10 checks every 0.5 units and can step over a thin collider; at each point,
            // colliders are tried in the order FindObjectsOfType gives.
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
    }
    public static class Caching
    {
        public static Cache defaultCache = new Cache();
        public static Cache currentCacheForWriting = defaultCache;
    }
    // A bundle file's assets are what the host registered under "<file name>/<asset name>".
    public class AssetBundle : Object
    {
        public T LoadAsset<T>(string name) where T : Object { return EngineHost.resources.TryGetValue(this.name + "/" + name, out Object o) ? o as T : null; }
        /// <summary>
        /// The body is empty, unlike Unity, which releases the bundle and, when asked, its loaded
        /// assets.
        /// </summary>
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
