// Part of the stand-in for the Unity engine: the host-facing Engine class, the frame loop and the life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        internal static bool inFrame, inFixed, building;
        static bool dirty;
        static long invokeSeq;

        public static bool QuitRequested { get; internal set; }

        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        public static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed && !g.InPrefab).ToList(); }

        public static void PressKey(KeyCode key) { Input.pendingKeys.Add(key); }

        /// <summary>The fingers on the screen (none: all lifted).</summary>
        public static void SetTouches(params Touch[] fingers) { Input.touches = fingers; }

        public static void SetPointer(float x, float z, bool held)
        {
            Input.mousePosition = new Vector3(x, z, 0);
            if (held && !Input.held) Input.pendingDown = true;
            if (!held && Input.held) Input.pendingUp = true;
            Input.held = held;
        }

        public static void Reset()
        {
            foreach (var g in objects) Drop(g);
            objects.Clear(); components.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear();
            SceneManager.ResetState();
            Physics.touching.Clear();
            Input.ResetState();
            Time.ResetState();
            QuitRequested = false; inFrame = inFixed = building = false;
            PlayerPrefs.Load();
        }

        public static void Frame()
        {
            inFrame = true;
            try
            {
                Time.Advance();
                Input.BeginFrame();
                StartPhase();
                while (Time.fixedT + Time.fixedDeltaTime <= Time.t + 1e-9)
                {
                    Time.fixedT += Time.fixedDeltaTime;
                    inFixed = true;
                    Phase("FixedUpdate");
                    Physics.StepTriggers();
                    inFixed = false;
                }
                Phase("Update");
                // Any yielded value not matched above, null included, resumes on the next frame's
                // coroutine pass after Update; in Unity, WaitForFixedUpdate resumes after
                // FixedUpdate and WaitForEndOfFrame at the end of the frame, but here both land
                // here.
                foreach (var a in components.OfType<AI.NavMeshAgent>().ToArray())
                    if (!a.destroyed && a.enabled && a.go.Live) a.Step(Time.deltaTime);
                RunInvokes();
                RunRoutines();
                Phase("LateUpdate");
                var due = destroyQueue.Where(d => d.Value <= Time.t + 1e-6).ToList();
                destroyQueue.RemoveAll(d => d.Value <= Time.t + 1e-6);
                foreach (var d in due) DestroyNow(d.Key);
                SceneManager.EndOfFrame();
                Input.EndFrame();
                Compact();
            }
            finally { inFrame = inFixed = false; }
        }

        // ---- life cycle ----
        internal static List<GameObject> Subtree(GameObject root)
        {
            var res = new List<GameObject>();
            var stack = new Stack<Transform>();
            stack.Push(root.transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                res.Add(t.go);
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
            return res;
        }

        internal static void Activate(GameObject root, Component only = null)
        {
            if (building) return;
            if (only != null) { Wake(only); return; }
            foreach (var g in Subtree(root)) if (g.Live) foreach (var c in g.comps.ToArray()) Wake(c);
        }

        static void Wake(Component c)
        {
            var b = c as Behaviour;
            if (b == null || c.destroyed || !c.go.Live) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabledFlag && !b.signaled && !b.destroyed && b.go.Live) { b.signaled = true; Send(b, "OnEnable"); }
        }

        static void Sleep(Behaviour b)
        {
            if (!b.signaled) return;
            b.signaled = false;
            Send(b, "OnDisable");
            b.OnEngineDisable();
        }

        internal static void LiveChanged(GameObject g, bool was)
        {
            bool now = g.Live;
            if (!was && now) Activate(g);
            else if (was && !now)
            {
                foreach (var x in Subtree(g)) foreach (var c in x.comps.ToArray()) if (c is Behaviour b) Sleep(b);
                foreach (var r in routines) if (!r.owner.go.Live) r.done = true;
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.enabledFlag) { if (b.go.Live) Activate(b.go, b); }
            else Sleep(b);
        }

        internal static void QueueDestroy(Object o, float t)
        {
            destroyQueue.Add(new KeyValuePair<Object, double>(o, t > 0 ? Time.t + t : -1));
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                var all = Subtree(g);
                foreach (var x in all) foreach (var c in x.comps.ToArray()) if (c is Behaviour b) Sleep(b);
                foreach (var x in all) foreach (var c in x.comps.ToArray()) if (c is Behaviour b && b.awoken && !b.destroyed) Send(b, "OnDestroy");
                foreach (var x in all) Drop(x);
                g.transform.parentT?.children.Remove(g.transform);
                g.transform.parentT = null;
            }
            else if (o is Transform t) Debug.LogError("Destroying the transform component is not permitted.");
            else if (o is Component c)
            {
                if (c is Behaviour b) { Sleep(b); if (b.awoken) Send(b, "OnDestroy"); }
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
            else o.destroyed = true;
            dirty = true;
            if (!inFrame) Compact();
        }

        static void Drop(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.comps) c.destroyed = true;
            dirty = true;
        }

        static void Compact()
        {
            if (!dirty) return;
            dirty = false;
            objects.RemoveAll(g => g.destroyed);
            components.RemoveAll(c => c.destroyed);
            routines.RemoveAll(r => r.done || r.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        // scene switch: called by SceneManager
        internal static void SwitchScene(Action build)
        {
            foreach (var g in objects.Where(g => !g.destroyed && g.transform.parentT == null && !g.prefabRoot && !g.keepOnLoad).ToList())
                DestroyNow(g);
            foreach (var g in objects.Where(g => !g.destroyed && g.InPrefab).ToList()) Drop(g);
            destroyQueue.RemoveAll(d => d.Key.destroyed);
            Compact();
            building = true;
            try { build?.Invoke(); }
            catch (Exception e) { LogException(e); }
            finally { building = false; }
            foreach (var g in objects.ToList()) if (g.Live) foreach (var c in g.comps.ToArray()) Wake(c);
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (var g in objects.ToList())
            {
                if (!g.Live) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.comps.ToArray()) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- phases ----
        static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();
        static int Order(Type t)
        {
            if (!orders.TryGetValue(t, out int o))
                orders[t] = o = (t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order) ?? 0;
            return o;
        }

        static MonoBehaviour[] Snapshot(string msg)
        {
            var list = new List<MonoBehaviour>();
            foreach (var c in components)
                if (c is MonoBehaviour m && !m.destroyed && (msg == null ? !m.started : FindMethod(m.GetType(), msg) != null)) list.Add(m);
            return list.OrderBy(m => Order(m.GetType())).ToArray();
        }

        static void StartPhase()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var todo = Snapshot(null).Where(b => b.awoken && b.enabledFlag && b.go.Live).ToArray();
                if (todo.Length == 0) return;
                foreach (var b in todo)
                    if (!b.destroyed && !b.started && b.enabledFlag && b.go.Live) { b.started = true; Send(b, "Start"); }
            }
        }

        static void Phase(string msg)
        {
            foreach (var b in Snapshot(msg))
                if (!b.destroyed && b.started && b.enabledFlag && b.go.Live) Send(b, msg);
        }

        // ---- reflection ----
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var mi)) return mi;
            for (var t = type; t != null && !IsEngineType(t) && mi == null; t = t.BaseType)
                mi = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                      .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                      .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = mi;
            return mi;
        }

        internal static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal); }

        // a Unity message: the result of an IEnumerator message runs as a coroutine
        internal static void Send(Behaviour b, string msg, object arg = null)
        {
            if (!(b is MonoBehaviour m)) return;
            var r = Call(m, msg, arg, false);
            if (r is IEnumerator e && m.go.Live) StartRoutine(m, e);
        }

        internal static object Call(MonoBehaviour m, string name, object arg, bool mustExist)
        {
            var mi = FindMethod(m.GetType(), name);
            if (mi == null)
            {
                if (mustExist) Debug.LogError("Trying to Invoke method: " + m.GetType().Name + "." + name + " couldn't be called.");
                return null;
            }
            try { return mi.Invoke(mi.IsStatic ? null : m, mi.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (Exception e) { LogException(e); return null; }
        }

        internal static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            // Exceptions from messages, invokes and coroutines go to standard error with
            // reflection frames removed, not to a Unity console or log file.
            var trace = (e.StackTrace ?? "").Split('\n').Where(l => !l.Contains("System.Reflection.") && !l.Contains("InvokeStub_"));
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", trace));
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour m, string name, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = m, name = name, due = Time.t + Math.Max(0, time), rate = rate, seq = invokeSeq++ });
        }

        static void RunInvokes()
        {
            var due = invokes.Where(i => i.due <= Time.t + 1e-6).OrderBy(i => i.due).ThenBy(i => i.seq).ToList();
            foreach (var i in due)
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
                Call(i.owner, i.name, null, true);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
        {
            if (e == null) return null;
            if (!owner.go.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner, root = e };
            r.stack.Push(e);
            r.handle = new Coroutine { routine = r };
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        internal static void StopRoutines(MonoBehaviour owner, Func<Routine, bool> match)
        {
            foreach (var r in routines) if (r.owner == (object)owner && match(r)) r.done = true;
        }

        static void Step(Routine r)
        {
            while (!r.done)
            {
                if (r.stack.Count == 0)
                {
                    r.done = true;
                    foreach (var w in routines.ToArray())
                        if (!w.done && w.wait is Coroutine c && c.routine == r && w.owner.go.Live) Step(w);
                    return;
                }
                var top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); r.done = true; return; }
                if (r.done) return;
                if (!more) { r.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator inner) { r.stack.Push(inner); continue; }
                r.wait = y;
                r.waitStart = Time.t;
                r.yieldFrame = Time.frameCount;
                return;
            }
        }

        static bool Ready(Routine r)
        {
            if (r.yieldFrame >= Time.frameCount) return false;
            switch (r.wait)
            {
                case WaitForSeconds w: return Time.t + 1e-6 >= r.waitStart + w.seconds;
                case Coroutine c: return c.routine.done;
                case WWW w: return w.isDone;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
            {
                if (r.done) continue;
                if (r.owner.destroyed || !r.owner.go.Live) r.done = true;
                else if (Ready(r)) Step(r);
            }
            routines.RemoveAll(r => r.done);
        }
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator root;
        public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        public Coroutine handle;
        public object wait;
        public double waitStart;
        public int yieldFrame;
        public bool done;
    }

    internal class InvokeEntry
    {
        public MonoBehaviour owner;
        public string name;
        public double due;
        public float rate;
        public long seq;
    }
}
