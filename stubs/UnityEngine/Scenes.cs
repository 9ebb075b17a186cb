// Stand-in for Unity's SceneManager (the host registers how each scene is built; a load destroys the
// objects of the scene and builds the new scene at the end of the frame) and VideoPlayer (plays for its
// length in virtual time, then raises loopPointReached; prepare completes on the next frame).
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() { return active; }

        static int Index(string name)
        {
            foreach (var s in EngineHost.scenes) if (s.Value.Key == name) return s.Key;
            throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }
        public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { LoadScene(Index(sceneName)); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(Index(sceneName)); }
        /// <summary>
        /// The mode is ignored, so an additive load also destroys every root object as a single
        /// load does, unlike Unity, which keeps the loaded scenes for LoadSceneMode.Additive.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return LoadSceneAsync(Index(sceneName)); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!EngineHost.scenes.ContainsKey(sceneBuildIndex)) throw new ArgumentException("Scene " + sceneBuildIndex + " has not been added to the build settings");
            Engine.pendingScene = sceneBuildIndex;
            return new AsyncOperation { done = () => active.buildIndex == sceneBuildIndex && Engine.pendingScene < 0 };
        }
        /// <summary>
        /// Nothing is unloaded in this stub and the name is ignored, unlike Unity, which removes
        /// the named scene and its objects.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) { return new AsyncOperation(); }

        internal static void Build()
        {
            int index = Engine.pendingScene;
            foreach (GameObject g in Engine.objects.ToArray())
                if (g.transform.parent == null) Engine.DestroyNow(g);
            active = new Scene { name = EngineHost.scenes[index].Key, buildIndex = index };
            EngineHost.Build(EngineHost.scenes[index].Value);
            Engine.pendingScene = -1;
        }
    }
}

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    /// <summary>
    /// Length is a writable field set to 2 seconds by default, unlike Unity, where a clip's length
    /// is read-only and comes from the video asset.
    /// </summary>
    public class VideoClip : Object { public double length = 2.0; }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public static double defaultLength = 2.0;
        public event EventHandler loopPointReached, prepareCompleted;
        public event ErrorEventHandler errorReceived;

        public VideoClip clip;
        public string url = "";
        public VideoSource source;
        public Camera targetCamera;
        public bool playOnAwake = true;
        /// <summary>
        /// Always true in this stub, unlike Unity, where it depends on the source and platform.
        /// </summary>
        public bool canSetTime { get { return true; } }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// A URL source always takes defaultLength here, whereas Unity reports the length of the
        /// media it has prepared.
        /// </summary>
        public double length { get { return source == VideoSource.VideoClip && clip != null ? clip.length : defaultLength; } }
        public double time { get { return position; } set { position = value; } }
        [NonSerialized] double position;
        [NonSerialized] bool preparing, ticking;

        internal override void OnActivated() { if (playOnAwake) Play(); }

        public void Prepare()
        {
            if (isPrepared || preparing) return;
            preparing = true;
            Tick();
        }
        public void Play() { isPlaying = true; if (!isPrepared) Prepare(); else Tick(); }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; isPrepared = false; position = 0; }

        void Tick()
        {
            if (ticking) return;
            ticking = true;
            Engine.tickers.Add(Step);
        }
        void Step()
        {
            if (destroyed) { Engine.tickers.Remove(Step); return; }
            if (preparing)
            {
                preparing = false;
                if (source == VideoSource.Url && string.IsNullOrEmpty(url)) { errorReceived?.Invoke(this, "Can't play movie []"); return; }
                isPrepared = true;
                prepareCompleted?.Invoke(this);
                return;
            }
            if (!isPlaying || !isActiveAndEnabled) return;
            position += Time.deltaTime;
            if (position < length) return;
            position = length;
            isPlaying = false;
            loopPointReached?.Invoke(this);
        }
    }
}

namespace UnityEngine.Experimental.Rendering
{
    public enum GraphicsFormat { None = 0 }
}
