// Stand-in for the Unity player loop (Unity engine): the Engine runner, message dispatch, activation, Destroy and coroutine scheduling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine
{
    public class UnityException : Exception { public UnityException() { } public UnityException(string message) : base(message) { } }
    public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }

    public static partial class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();        // scene objects (not templates) in creation order
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        internal class InvokeEntry { public MonoBehaviour mb; public string method; public float at, rate; public int frame; }

        public static IEnumerable<GameObject> Roots => objects.Where(g => g.m_transform.m_parent == null && !g.destroyed).ToArray();
        internal static int RootIndex(GameObject go) => Roots.ToList().IndexOf(go);

        public static void Init(string dataPath, string persistentDataPath, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
        {
            Application.platform = platform;
            foreach (var go in objects) { go.destroyed = true; foreach (var c in go.comps) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); pendingDestroy.Clear();
            Time.Reset(); Application.SetPaths(dataPath, persistentDataPath); PlayerPrefs.Load();
            AssetBundle.loaded.Clear(); Resources.cache.Clear(); SceneManagement.SceneManager.active = default;
            Camera.s_main = null; GameObject.creatingTemplate = false;
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
        public static void Frame()
        {
            // Each frame advances time by a fixed 1/30 s however long it really took, while Unity
            // measures the real elapsed time for each frame.
            Time.Tick(1f / 30f);
            var snap = behaviours.ToArray();
            foreach (var mb in snap)
                if (!mb.started && Ready(mb)) { mb.started = true; if (CallResult(mb, "Start", null) is IEnumerator e) StartRoutine(mb, e, null); }
            foreach (var mb in snap) if (mb.started && Ready(mb)) Call(mb, "Update");
            RunInvokes();
            Resume(false);
            foreach (var mb in behaviours.ToArray()) if (mb.started && Ready(mb)) Call(mb, "LateUpdate");
            // FixedUpdate runs exactly once per frame and after LateUpdate here, whereas Unity
            // runs it before Update, zero or more times per frame depending on the fixed timestep.
            foreach (var mb in behaviours.ToArray()) if (mb.started && Ready(mb)) Call(mb, "FixedUpdate");
            Resume(true);
            var due = pendingDestroy.FindAll(p => p.at <= Time.time + 1e-4f);
            pendingDestroy.RemoveAll(p => p.at <= Time.time + 1e-4f);
            foreach (var p in due) DestroyNow(p.obj);
            routines.RemoveAll(c => c.done);
        }
        /// Sends a message (e.g. OnApplicationQuit, OnApplicationPause(bool)) to every active behaviour.
        public static void SendToAll(string message, object arg = null) { foreach (var mb in behaviours.ToArray()) if (Ready(mb)) Call(mb, message, arg); }

        static bool Ready(MonoBehaviour mb) => !mb.destroyed && mb.m_enabled && mb.awoken && mb.m_go != null && mb.m_go.live;

        // ---- messages by reflection ----
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            if (methods.TryGetValue((type, name, withArg), out var m)) return m;
            for (var k = type; k != null && k != typeof(Object) && m == null; k = k.BaseType)
                foreach (var mi in k.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    int n = mi.GetParameters().Length;
                    if (n == 0 && m == null) m = mi;
                    else if (n == 1 && withArg) { m = mi; break; }
                }
            return methods[(type, name, withArg)] = m;
        }
        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = FindMethod(mb.GetType(), name, arg != null || name == "OnApplicationPause" || name == "OnApplicationFocus");
            if (m == null) return false;
            Invoke(m, mb, arg);
            return true;
        }
        internal static object CallResult(MonoBehaviour mb, string name, object arg)
        {
            var m = FindMethod(mb.GetType(), name, arg != null);
            return m == null ? null : Invoke(m, mb, arg);
        }
        static object Invoke(MethodInfo m, object target, object arg)
        {
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        // ---- activation ----
        internal static void ActivationChanged(GameObject go, bool nowActive) { if (nowActive) Activate(go); else Deactivate(go); }
        internal static void Activate(GameObject go)
        {
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed && go.live) Wake(mb);
            foreach (var ch in go.m_transform.m_children.ToArray()) if (ch.m_go.m_active && go.live) Activate(ch.m_go);
        }
        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.m_enabled && !mb.enabledCalled && !mb.destroyed && mb.m_go.live) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
        }
        static void Deactivate(GameObject go)
        {
            foreach (var c in go.comps.ToArray())
                if (c is MonoBehaviour mb) { StopRoutines(mb); if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); } }
            foreach (var ch in go.m_transform.m_children.ToArray()) if (ch.m_go.m_active) Deactivate(ch.m_go);
        }
        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.awoken || mb.m_go == null || !mb.m_go.live) return;
            if (mb.m_enabled && !mb.enabledCalled) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
            else if (!mb.m_enabled && mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
        }

        // ---- destroy ----
        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject go) { Teardown(go); go.m_transform.m_parent?.m_children.Remove(go.m_transform); }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) { if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); } if (mb.awoken) Call(mb, "OnDestroy"); Forget(mb); }
                c.m_go?.comps.Remove(c); c.destroyed = true;
            }
            else o.destroyed = true;
        }
        static void Teardown(GameObject go)
        {
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb && mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
            foreach (var ch in go.m_transform.m_children.ToArray()) Teardown(ch.m_go);
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
            foreach (var c in go.comps) { c.destroyed = true; if (c is MonoBehaviour mb) Forget(mb); }
            go.destroyed = true; objects.Remove(go);
        }
        static void Forget(MonoBehaviour mb) { behaviours.Remove(mb); StopRoutines(mb); invokes.RemoveAll(e => e.mb == mb); }

        // ---- Invoke / coroutines ----
        static void RunInvokes()
        {
            foreach (var e in invokes.ToArray())
            {
                if (e.frame >= Time.frameCount || e.at > Time.time + 1e-4f || !invokes.Contains(e)) continue;
                if (e.mb.destroyed) { invokes.Remove(e); continue; }
                if (e.rate > 0) e.at += e.rate; else invokes.Remove(e);
                Call(e.mb, e.method);
            }
        }
        internal static void StopRoutines(MonoBehaviour mb) { foreach (var c in routines) if (c.owner == mb) c.done = true; }
        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e, string method)
        {
            if (e == null) return null;
            if (mb.destroyed || mb.m_go == null || !mb.m_go.live)
            { Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!"); return null; }
            var co = new Coroutine { owner = mb, root = e, method = method };
            co.stack.Push(e); routines.Add(co); Step(co);
            return co;
        }
        static void Step(Coroutine co)
        {
            co.kind = Coroutine.Wait.Next; co.cond = null;
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                var top = co.stack.Peek(); bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.done = true; return; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                var y = top.Current; co.frame = Time.frameCount;
                switch (y)
                {
                    case IEnumerator ie: co.stack.Push(ie); continue;
                    case Coroutine c: if (c.done) continue; co.kind = Coroutine.Wait.Cond; co.cond = () => c.done; return;
                    case WaitForSeconds w: co.kind = Coroutine.Wait.Seconds; co.at = Time.time + w.seconds; return;
                    case WaitForEndOfFrame _: co.kind = Coroutine.Wait.EndOfFrame; return;
                    case AsyncOperation a: co.kind = Coroutine.Wait.Cond; co.cond = () => a.isDone; return;
                    case null: return;
                    default:
                        var p = y.GetType().GetProperty("keepWaiting") ?? y.GetType().GetProperty("isDone");
                        if (p != null && p.PropertyType == typeof(bool))
                        { bool keep = p.Name == "keepWaiting"; co.kind = Coroutine.Wait.Cond; co.cond = () => (bool)p.GetValue(y) != keep; }
                        return;
                }
            }
        }
        static void Resume(bool endOfFrame)
        {
            foreach (var co in routines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { co.done = true; continue; }
                bool go;
                if (endOfFrame) go = co.kind == Coroutine.Wait.EndOfFrame;
                else switch (co.kind)
                {
                    case Coroutine.Wait.Next: go = co.frame < Time.frameCount; break;
                    case Coroutine.Wait.Seconds: go = co.frame < Time.frameCount && Time.time + 1e-4f >= co.at; break;
                    case Coroutine.Wait.Cond: try { go = co.cond(); } catch (Exception ex) { Debug.LogException(ex); go = true; } break;
                    default: go = false; break;
                }
                if (go) Step(co);
            }
        }

        // ---- types ----
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        /// Component type by simple (or full) name over all loaded assemblies; UnityEngine's own types win a tie.
        internal static Type ResolveType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            Type best = null;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] ts;
                try { ts = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                foreach (var x in ts)
                {
                    if (!typeof(Component).IsAssignableFrom(x) || (x.Name != name && x.FullName != name)) continue;
                    if (x.FullName == name) { best = x; break; }
                    if (best == null || (x.Assembly == typeof(Object).Assembly && best.Assembly != typeof(Object).Assembly)) best = x;
                }
            }
            return types[name] = best;
        }
        internal static bool IsUIType(Type t)
        {
            for (var k = t; k != null; k = k.BaseType)
                if (k.Namespace == "UnityEngine.UI" || k == typeof(Canvas) || k == typeof(CanvasGroup) || k == typeof(CanvasRenderer)) return true;
            return false;
        }
    }
}
