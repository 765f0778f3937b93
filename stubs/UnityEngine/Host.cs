// Stand-in for the Unity engine's player loop (UnityEngine): MonoBehaviour with coroutines and
// Invoke, and Host, the stand-in-only part through which a host program or a test plays the role of
// Unity's runtime: it steps frames, marks prefabs and resets the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        [NonSerialized] internal List<Coroutine> coroutines = new List<Coroutine>();
        [NonSerialized] internal List<Host.Invocation> invocations = new List<Host.Invocation>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, null);
            coroutines.Add(co);
            co.MoveNext();
            return co;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName, 0);
            if (m == null) return null;
            Coroutine co = StartCoroutine((IEnumerator)Host.Call(this, m, null));
            if (co != null) co.methodName = methodName;
            return co;
        }
        public void StopCoroutine(string methodName) { foreach (Coroutine co in coroutines.Where(c => c.methodName == methodName).ToList()) co.Stop(); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine) { foreach (Coroutine co in coroutines.Where(c => c.routine == routine).ToList()) co.Stop(); }
        public void StopAllCoroutines() { foreach (Coroutine co in coroutines.ToList()) co.Stop(); }

        public void Invoke(string methodName, float time) { invocations.Add(new Host.Invocation(methodName, Time.time + time, -1)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invocations.Add(new Host.Invocation(methodName, Time.time + time, repeatRate));
        }
        public void CancelInvoke() { invocations.Clear(); }
        public void CancelInvoke(string methodName) { invocations.RemoveAll(i => i.method == methodName); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        float resumeAt;
        int frameYielded;
        bool endOfFrame;
        Coroutine waitingFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; this.routine = routine; this.methodName = methodName;
            stack.Push(routine);
        }

        internal void Stop() { done = true; owner.coroutines.Remove(this); }

        internal bool Ready(bool atEndOfFrame)
        {
            if (done) return false;
            if (endOfFrame) return atEndOfFrame;
            if (atEndOfFrame) return false;
            if (waitingFor != null) return waitingFor.done;
            return Time.frameCount > frameYielded && Time.time >= resumeAt;
        }

        internal void MoveNext()
        {
            endOfFrame = false; waitingFor = null; resumeAt = 0;
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); break; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                frameYielded = Time.frameCount;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                else if (y is WaitForEndOfFrame) endOfFrame = true;
                else if (y is Coroutine c) waitingFor = c;
                return;
            }
            Stop();
        }
    }

    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static event Action<float> Ticked;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal sealed class Invocation
        {
            public readonly string method; public float at; public readonly float repeat;
            public Invocation(string method, float at, float repeat) { this.method = method; this.at = at; this.repeat = repeat; }
        }

        /// <summary>Marks an object built outside the scene as a prefab: it is never started or updated,
        /// only cloned. With a path it can also be loaded through Resources.Load.</summary>
        public static GameObject Prefab(GameObject prefab, string resourcePath = null)
        {
            prefab.isAsset = true;
            Refresh(prefab);
            if (resourcePath != null) Resources.assets[resourcePath] = prefab;
            return prefab;
        }

        /// <summary>Plays one frame: pending Starts, FixedUpdate, Update, tweens, coroutines and
        /// Invokes, end-of-frame coroutines, then the destroys asked for during the frame.</summary>
        public static void Step(float deltaTime = 0.02f)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            StartPending();
            // FixedUpdate runs exactly once per step, whatever deltaTime is; Unity runs it as many
            // times as fixed steps fit into the frame, which can be zero or several.
            foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled) CallMagic(mb, "FixedUpdate");
            // No LateUpdate is called here; Unity calls it on enabled behaviours after Update each
            // frame.
            foreach (MonoBehaviour mb in Live()) if (mb.started && mb.enabled) CallMagic(mb, "Update");
            Ticked?.Invoke(deltaTime);
            foreach (MonoBehaviour mb in AllBehaviours())
            {
                foreach (Invocation inv in mb.invocations.ToList())
                {
                    if (mb.destroyed || Time.time < inv.at || !mb.invocations.Contains(inv)) continue;
                    if (inv.repeat < 0) mb.invocations.Remove(inv); else inv.at += Math.Max(inv.repeat, 0.0001f);
                    MethodInfo m = FindMethod(mb.GetType(), inv.method, 0);
                    if (m != null) Call(mb, m, null);
                }
                foreach (Coroutine co in mb.coroutines.ToList()) if (!mb.destroyed && co.Ready(false)) co.MoveNext();
            }
            foreach (MonoBehaviour mb in AllBehaviours())
                foreach (Coroutine co in mb.coroutines.ToList()) if (!mb.destroyed && co.Ready(true)) co.MoveNext();
            FlushDestroys();
        }

        /// <summary>Steps frames until the given seconds have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            float end = Time.time + seconds - deltaTime / 2;
            while (Time.time < end) Step(deltaTime);
        }

        /// <summary>Destroys every object and brings the stand-in's settings back to their defaults.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList()) DestroyNow(go);
            roots.Clear();
            destroyQueue.Clear();
            Resources.assets.Clear();
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            Input.Reset(); Screen.width = 1080; Screen.height = 1920;
            Application.Reset(); Random.InitState(0); Debug.messages.Clear(); Cursor.texture = null;
            SceneManagement.SceneManager.loadedScene = -1;
            IronSource.Reset(); Umeng.Analytics.Reset();
            Ticked?.Invoke(-1);
        }

        static IEnumerable<GameObject> Walk(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Walk(child.gameObject)) yield return g;
        }
        static List<MonoBehaviour> AllBehaviours()
        {
            return roots.ToList().Where(r => !r.isAsset).SelectMany(Walk).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }
        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (MonoBehaviour mb in AllBehaviours())
                if (!mb.destroyed && mb.go.activeInHierarchy) yield return mb;
        }
        static void StartPending()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                List<MonoBehaviour> pending = Live().Where(mb => mb.awoken && !mb.started && mb.enabled).ToList();
                if (pending.Count == 0) return;
                foreach (MonoBehaviour mb in pending)
                {
                    if (mb.destroyed || mb.started) continue;
                    mb.started = true;
                    CallMagic(mb, "Start");
                }
            }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.awoken) return;
            mb.awoken = true;
            CallMagic(mb, "Awake");
            if (mb.enabled && !mb.destroyed) CallMagic(mb, "OnEnable");
        }

        /// <summary>Brings the life cycle of a tree in line with its active state: Awake and OnEnable
        /// on becoming active, OnDisable and stopped coroutines on becoming inactive.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (GameObject g in Walk(go).ToList())
            {
                bool now = g.InScene && g.activeInHierarchy;
                bool was = g.activeCache;
                g.activeCache = now;
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!now)
                    {
                        if (was && mb.awoken)
                        {
                            if (mb.enabled) CallMagic(mb, "OnDisable");
                            mb.StopAllCoroutines();
                        }
                        continue;
                    }
                    if (!mb.awoken) Awaken(mb);
                    else if (!was && mb.enabled) CallMagic(mb, "OnEnable");
                }
            }
        }

        static void FlushDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                List<Object> batch = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (GameObject g in Walk(go).Reverse().ToList())
                {
                    foreach (Component c in g.components.ToList()) DestroyComponent(c, g.activeCache);
                    g.destroyed = true;
                }
                if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component comp) { DestroyComponent(comp, comp.go.activeCache); comp.go.components.Remove(comp); }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb)
            {
                if (active && mb.awoken && mb.enabled) CallMagic(mb, "OnDisable");
                if (mb.awoken) CallMagic(mb, "OnDestroy");
                mb.coroutines.Clear();
                mb.invocations.Clear();
            }
            c.destroyed = true;
        }

        internal static void LoadScene(int index)
        {
            // Only destroys the roots that are neither kept across loads nor prefabs. The index is
            // ignored and no objects of a new scene are built, unlike Unity's scene load.
            foreach (GameObject go in roots.ToList()) if (!go.dontDestroyOnLoad && !go.isAsset) Object.Destroy(go);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[key] = found;
        }

        internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        internal static void CallMagic(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return;
            object result = Call(mb, m, null);
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
        }
    }
}
