// Stand-in for the Unity engine's player loop: messages in Unity's order, coroutines, a virtual clock,
// Instantiate, Destroy and scene loading. EngineHost (at the end) is the small API that the start and
// the tests use in place of the Unity editor, scenes and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float waitTime;
        float until;
        public WaitForSecondsRealtime(float time) { waitTime = time; until = Time.realtimeSinceStartup + time; }
        // Counts from each time it is yielded, as one instance may be yielded again and again.
        internal void Begin() { until = Time.realtimeSinceStartup + waitTime; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < until; } }
    }
    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> done = () => true;
        public bool isDone { get { return done(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float until;
        internal bool done;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();

        internal static Coroutine Begin(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            Engine.coroutines.Add(c);
            c.Advance();
            return c;
        }

        internal bool Ready(Engine.Phase phase)
        {
            switch (wait)
            {
                case WaitForFixedUpdate _: return phase == Engine.Phase.Fixed;
                case WaitForEndOfFrame _: return phase == Engine.Phase.EndOfFrame;
                case Coroutine c: return c.done;
                case WaitForSeconds _: return phase == Engine.Phase.Update && Time.time >= until;
                case IEnumerator e: return phase == Engine.Phase.Update && !e.MoveNext();
                case AsyncOperation op: return phase == Engine.Phase.Update && op.isDone;
                default: return phase == Engine.Phase.Update;
            }
        }

        internal void Advance()
        {
            wait = null;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) Stop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction)) { stack.Push(nested); continue; }
                if (current is Coroutine child) { if (child.done) continue; child.waiters.Add(this); }
                if (current is WaitForSeconds ws) until = Time.time + ws.seconds;
                if (current is WaitForSecondsRealtime wr) wr.Begin();
                wait = current;
                return;
            }
        }

        internal void Stop()
        {
            if (done) return;
            done = true;
            Engine.coroutines.Remove(this);
            foreach (Coroutine w in waiters.ToArray()) if (!w.done && w.wait == this) w.Advance();
        }
    }

    internal static class Engine
    {
        internal enum Phase { Fixed, Update, EndOfFrame }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<GameObject> built = new List<GameObject>();
        internal static readonly List<Action> tickers = new List<Action>();
        internal static int building;
        internal static int pendingScene = -1;

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
            return methods[(type, name)] = m;
        }

        // Calls a Unity message on a script; an IEnumerator result runs as a coroutine, as in Unity.
        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(mb, null);
                if (result is IEnumerator routine && mb.gameObject.activeInHierarchy) Coroutine.Begin(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        static void Awaken(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour mb0) Call(mb0, "Awake");
            }
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (c is Behaviour b && !b.enabled) return;
            c.OnActivated();
            if (c is MonoBehaviour mb) Call(mb, "OnEnable");
        }

        internal static void AfterAdd(Component c)
        {
            if (building > 0 || c.gameObject.asset || !objects.Contains(c.gameObject)) return;
            Awaken(c);
            c.gameObject.wasActive = c.gameObject.activeInHierarchy;
        }

        internal static void AwakenAll(IEnumerable<GameObject> gos)
        {
            GameObject[] list = gos.ToArray();
            foreach (GameObject g in list) g.wasActive = g.activeInHierarchy;
            foreach (GameObject g in list)
                foreach (Component c in g.components.ToArray()) if (g.activeInHierarchy) Awaken(c);
        }

        // Sends OnEnable/OnDisable (and a first Awake) where the active state in the hierarchy changed.
        internal static void RefreshActive(GameObject root)
        {
            if (building > 0 || root.asset) return;
            foreach (GameObject g in root.Subtree(true).ToArray())
            {
                bool now = g.activeInHierarchy;
                if (now == g.wasActive) continue;
                g.wasActive = now;
                foreach (Component c in g.components.ToArray())
                {
                    if (now) Awaken(c);
                    else if (c.awoken)
                    {
                        if (c is MonoBehaviour mb && mb.enabled) Call(mb, "OnDisable");
                        foreach (Coroutine co in coroutines.ToArray()) if (co.owner == c) co.Stop();
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray().Reverse()) DestroyComponent(c);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = true;
            }
            else if (obj is Component comp)
            {
                if (comp is Transform) DestroyNow(comp.gameObject);
                else { DestroyComponent(comp); comp.gameObject.components.Remove(comp); }
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb && c.awoken)
            {
                if (mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                Call(mb, "OnDestroy");
            }
            foreach (Coroutine co in coroutines.ToArray()) if (co.owner == c) co.Stop();
            c.destroyed = true;
        }

        // Instantiate: a deep copy of the hierarchy; references inside it point to the copies.
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // A ScriptableObject or any other Object that is neither a GameObject nor a Component
            // comes back as the same instance, whereas Unity's Instantiate returns a new copy of
            // it.
            if (source == null) return original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            GameObject copy = CloneTree(source, map, made);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.ToArray())
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            copy.transform.SetParentRaw(parent);
            // Only the world position is restored when worldPositionStays is true, whereas Unity
            // also keeps the world rotation and scale.
            if (parent != null && worldPositionStays) copy.transform.position = source.transform.position;
            if (parent != null && parent.gameObject.asset) foreach (GameObject g in made) g.asset = true;
            else objects.AddRange(made);
            if (building > 0) built.AddRange(made);
            else if (!copy.asset) AwakenAll(made);
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<GameObject> made)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform);
            copy.tag = source.tag; copy.layer = source.layer;
            copy.SetActiveRaw(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            made.Add(copy);
            foreach (Component c in source.components.Skip(1))
            {
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = copy;
                copy.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map, made).transform.SetParentRaw(copy.transform);
            return copy;
        }

        static readonly Assembly engineAssembly = typeof(Engine).Assembly;
        static IEnumerable<FieldInfo> Fields(Type type, bool all)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType) && (all || t.Assembly == engineAssembly || f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        internal static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType(), false))
                if (Serializable(f.FieldType)) f.SetValue(to, CloneValue(f.GetValue(from), map));
        }

        static bool Serializable(Type t)
        {
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // An array or List whose elements are themselves arrays or Lists passes this check by
            // recursion, whereas Unity's serializer copies neither nested form.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsSerializable || t.Assembly == engineAssembly;
        }

        static object CloneValue(object v, Dictionary<object, object> map)
        {
            // A null field of a plain serializable class stays null in the copy, whereas Unity's
            // serializer gives the clone a new default instance.
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            // Two fields that share one plain object still share one copy through this map,
            // whereas Unity copies plain serializable classes by value when SerializeReference is
            // not used, so its clone would hold two separate copies.
            if (map.TryGetValue(v, out object done)) return done;
            if (v is Array arr)
            {
                Array na = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                map[v] = na;
                for (int i = 0; i < arr.Length; i++) na.SetValue(CloneValue(arr.GetValue(i), map), i);
                return na;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                map[v] = nl;
                foreach (object x in list) nl.Add(CloneValue(x, map));
                return nl;
            }
            Type type = v.GetType();
            if (!type.IsSerializable && type.Assembly != engineAssembly) return v;
            // a serializable class without a parameterless constructor is made without one, as Unity's serializer does
            object copy = type.IsValueType ? v : type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null
                ? System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type) : Activator.CreateInstance(type, true);
            if (!type.IsValueType) map[v] = copy;
            foreach (FieldInfo f in Fields(type, type.Assembly == engineAssembly)) f.SetValue(copy, CloneValue(f.GetValue(v), map));
            return copy;
        }

        // One frame of the player loop.
        internal static void Frame()
        {
            Networking.UnityWebRequest.WaitForRequests(MainThreadContext.instance);
            Time.Advance();
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(MainThreadContext.instance);
            try
            {
                foreach (MonoBehaviour mb in Behaviours())
                    if (!mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; Call(mb, "Start"); }
                Coroutine[] snapshot = coroutines.ToArray();
                // FixedUpdate, the Rigidbody2D step and the Fixed coroutine phase each run exactly
                // once per frame, whereas Unity runs them as many times as fixed time steps fit
                // into the frame, including zero times.
                foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Call(mb, "FixedUpdate");
                foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) body.Step(Time.fixedDeltaTime);
                Resume(snapshot, Phase.Fixed);
                snapshot = coroutines.ToArray();
                foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Call(mb, "Update");
                MainThreadContext.instance.Pump();
                foreach (Action tick in tickers.ToArray()) tick();
                Resume(snapshot, Phase.Update);
                foreach (MonoBehaviour mb in Behaviours()) if (mb.started) Call(mb, "LateUpdate");
                Resume(coroutines.ToArray(), Phase.EndOfFrame);
                foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
                    if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
                if (pendingScene >= 0) SceneManagement.SceneManager.Build();
                Input.EndFrame();
            }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.isActiveAndEnabled) yield return mb;
        }

        static void Resume(Coroutine[] snapshot, Phase phase)
        {
            foreach (Coroutine c in snapshot)
                if (!c.done && c.owner && c.owner.gameObject.activeInHierarchy && c.Ready(phase)) c.Advance();
        }
    }

    // Runs `async void` continuations on the main loop, as Unity's synchronization context does.
    internal sealed class MainThreadContext : SynchronizationContext
    {
        internal static readonly MainThreadContext instance = new MainThreadContext();
        readonly Queue<KeyValuePair<SendOrPostCallback, object>> queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();
        internal int pending;
        public override void Post(SendOrPostCallback d, object state) { lock (queue) queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state)); }
        public override void Send(SendOrPostCallback d, object state) { d(state); }
        public override void OperationStarted() { Interlocked.Increment(ref pending); }
        public override void OperationCompleted() { Interlocked.Decrement(ref pending); }
        internal bool Idle { get { lock (queue) return queue.Count == 0; } }
        internal void Pump()
        {
            while (true)
            {
                KeyValuePair<SendOrPostCallback, object> item;
                lock (queue) { if (queue.Count == 0) return; item = queue.Dequeue(); }
                try { item.Key(item.Value); } catch (Exception e) { Debug.LogException(e); }
            }
        }
    }

    // The host's side of the engine: what the Unity editor, scenes and prefabs would do.
    public static class EngineHost
    {
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();

        // Builds objects as a scene would hold them: Awake and OnEnable run once the build is done.
        public static void Build(Action build)
        {
            Engine.building++;
            int from = Engine.built.Count;
            try { build(); }
            finally { Engine.building--; }
            List<GameObject> made = Engine.built.Skip(from).ToList();
            if (Engine.building == 0) Engine.built.Clear();
            Engine.AwakenAll(made.Where(g => !g.asset));
        }
        // A prefab: a template out of the world, which Resources.Load finds under its path (null: none).
        public static GameObject Prefab(string path, Func<GameObject> build)
        {
            GameObject root = null;
            Engine.building++;
            try { root = build(); }
            finally { Engine.building--; }
            foreach (GameObject g in root.Subtree(true).ToArray()) { g.asset = true; Engine.objects.Remove(g); Engine.built.Remove(g); }
            if (path != null) resources[path] = root;
            return root;
        }
        public static void Scene(int index, string name, Action build) { scenes[index] = new KeyValuePair<string, Action>(name, build); }
        public static void LoadScene(int index) { SceneManagement.SceneManager.LoadScene(index); SceneManagement.SceneManager.Build(); }

        public static void Frame() { Engine.Frame(); }
        public static void Seconds(float seconds) { float end = Time.time + seconds; while (Time.time < end) Engine.Frame(); }
        public static bool Until(Func<bool> condition, float capSeconds = 120f)
        {
            float end = Time.time + capSeconds;
            while (!condition()) { if (Time.time >= end) return false; Engine.Frame(); }
            return true;
        }

        // Clears the world, the registrations, the clock, the input (microphones too) and the saved preferences.
        public static void Reset()
        {
            foreach (GameObject g in Engine.objects.ToArray()) if (g.transform.parent == null) Engine.DestroyNow(g);
            Engine.objects.Clear(); Engine.coroutines.Clear(); Engine.destroyQueue.Clear(); Engine.tickers.Clear();
            Engine.pendingScene = -1;
            resources.Clear(); scenes.Clear();
            Time.Reset(); Input.Reset(); Microphone.Reset(); PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.active = new SceneManagement.Scene();
        }
    }
}
