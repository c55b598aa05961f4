// Stand-in for the game engine (UnityEngine): the frame loop that the player drives (life cycle, Update, coroutines, Invoke, destroys, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's main loop, driven by the player: RunFrame() advances one frame.</summary>
    public static class EngineLoop
    {
        static readonly List<GameObject> s_roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> s_pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> s_methodCache = new Dictionary<string, MethodInfo>();
        static readonly object s_mainQueueLock = new object();
        static readonly List<Action> s_mainQueue = new List<Action>();
        static string s_pendingScene;
        static AsyncOperation s_pendingSceneOp;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float time; public float repeat; }

        /// <summary>Simulated seconds per frame (default 1/30).</summary>
        public static float FrameDeltaTime = 1f / 30f;

        /// <summary>Raised during a scene load, with the scene's name, after the old objects were cleared and
        /// before OnLevelWasLoaded is sent.</summary>
        public static event Action<string> SceneLoaded;

        /// <summary>Number of operations (HTTP requests, async loads) still running in the background.</summary>
        public static int PendingOperations { get { return System.Threading.Volatile.Read(ref s_pendingOps); } }
        static int s_pendingOps;
        internal static void OperationStarted() { System.Threading.Interlocked.Increment(ref s_pendingOps); }
        internal static void OperationFinished() { System.Threading.Interlocked.Decrement(ref s_pendingOps); }

        /// <summary>Runs an action on the engine thread at the start of the next frame (thread safe).</summary>
        public static void RunOnMainThread(Action a) { lock (s_mainQueueLock) s_mainQueue.Add(a); }

        // ---- roots ----
        internal static void AddRoot(GameObject go) { if (!s_roots.Contains(go)) s_roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_roots.Remove(go); }
        internal static int RootIndex(GameObject go) { return s_roots.IndexOf(go); }

        /// <summary>The scene's root objects (active or not), in creation order.</summary>
        public static GameObject[] GetRootObjects()
        {
            s_roots.RemoveAll(g => g.m_destroyed);
            return s_roots.ToArray();
        }

        /// <summary>Finds an object by path "a/b/c" from the roots, inactive objects included.</summary>
        public static GameObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject root in GetRootObjects())
            {
                if (root.name != parts[0]) continue;
                Transform t = root.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                {
                    Transform next = null;
                    foreach (Transform c in t.m_children) if (c.name == parts[i] && !c.m_destroyed) { next = c; break; }
                    t = next;
                }
                if (t != null) return t.gameObject;
            }
            return null;
        }

        /// <summary>The path "root/child/..." of an object.</summary>
        public static string PathOf(GameObject go)
        {
            string p = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
            return p;
        }

        // ---- life cycle ----
        internal static void RefreshTree(GameObject go)
        {
            foreach (Transform t in go.transform.GetAllInTree())
                foreach (Component c in t.m_gameObject.m_components.ToArray())
                    RefreshComponent(c);
        }

        internal static void RefreshComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.m_destroyed || mb.m_gameObject == null) return;
            GameObject go = mb.m_gameObject;
            if (go.activeInHierarchy && !mb.m_awoken)
            {
                mb.m_awoken = true;
                if (!mb.m_registered) { mb.m_registered = true; s_behaviours.Add(mb); }
                CallMessage(mb, "Awake");
            }
            bool shouldRun = !mb.m_destroyed && go.activeInHierarchy && mb.m_enabled;
            if (shouldRun && !mb.m_onEnabled)
            {
                mb.m_onEnabled = true;
                CallMessage(mb, "OnEnable");
            }
            else if (!shouldRun && mb.m_onEnabled)
            {
                mb.m_onEnabled = false;
                CallMessage(mb, "OnDisable");
            }
            if (!go.activeInHierarchy) StopCoroutines(mb, co => true);
        }

        /// <summary>A script that a placeholder prefab held woke with the prefab, even when its object is
        /// inactive now: it is awoken (not enabled) at once.</summary>
        internal static Component Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.m_awoken || mb.m_destroyed) return c;
            mb.m_awoken = true;
            if (!mb.m_registered) { mb.m_registered = true; s_behaviours.Add(mb); }
            CallMessage(mb, "Awake");
            return c;
        }

        static MethodInfo FindMethod(Type type, string name, bool withArgAllowed)
        {
            string key = type.FullName + "::" + name;
            MethodInfo found;
            lock (s_methodCache)
                if (s_methodCache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (n == 1 && withArgAllowed)) { found = m; break; }
                }
                if (found != null) break;
            }
            lock (s_methodCache) s_methodCache[key] = found;
            return found;
        }

        /// <summary>Calls a message method (Awake, Start, Update ...) found by name; exceptions are logged.</summary>
        internal static object CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, false);
            if (m == null) return null;
            object r = Call(mb, m, null);
            if (name == "Start" && r is IEnumerator && !mb.m_destroyed && mb.m_gameObject.activeInHierarchy)
                StartCoroutine(mb, (IEnumerator)r, null);
            return r;
        }

        static object Call(Component target, MethodInfo m, object arg)
        {
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target);
            }
            catch (Exception e)
            {
                Debug.LogException(e, target);
            }
            return null;
        }

        internal static object InvokeByName(MonoBehaviour mb, string name, object arg, bool withArgAllowed)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, withArgAllowed);
            if (m == null) { Debug.LogError("Method " + name + " not found on " + mb.GetType().Name); return null; }
            return Call(mb, m, arg);
        }

        /// <summary>SendMessage: calls the method of that name on every script of an active object.</summary>
        public static bool SendMessageTo(GameObject go, string methodName, object value)
        {
            if (go == null || !go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_destroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), methodName, true);
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
                received = true;
                Call(mb, m, value);
            }
            return received;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.m_destroyed || owner.m_gameObject == null || !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            s_coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_coroutines)
                if (co.m_owner == (object)owner && !co.m_done && match(co)) co.m_done = true;
        }

        static void Step(Coroutine co)
        {
            co.m_lastStepFrame = Time.frameCount;
            bool more;
            try { more = co.m_routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e, co.m_owner); more = false; }
            if (!more) { co.m_done = true; return; }
            if (co.m_done) return;
            object y = co.m_routine.Current;
            co.m_waitKind = 0; co.m_waitCoroutine = null; co.m_waitDone = null;
            // In this stub a WaitForFixedUpdate resumes in the next frame's ordinary coroutine
            // pass, because no physics step runs here; Unity resumes it after FixedUpdate.
            if (y == null || y is WaitForFixedUpdate) return;
            if (y is WaitForSeconds) { co.m_waitKind = 1; co.m_until = Time.time + ((WaitForSeconds)y).m_Seconds; return; }
            if (y is WaitForEndOfFrame) { co.m_waitKind = 2; return; }
            if (y is Coroutine) { co.m_waitKind = 3; co.m_waitCoroutine = (Coroutine)y; return; }
            if (y is CustomYieldInstruction) { CustomYieldInstruction c = (CustomYieldInstruction)y; co.m_waitKind = 4; co.m_waitDone = () => !c.keepWaiting; return; }
            if (y is AsyncOperation) { AsyncOperation a = (AsyncOperation)y; co.m_waitKind = 4; co.m_waitDone = () => a.isDone; return; }
            if (y is IEnumerator)
            {
                Coroutine child = StartCoroutine(co.m_owner, (IEnumerator)y, null);
                if (child != null) { co.m_waitKind = 3; co.m_waitCoroutine = child; }
                return;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            Coroutine[] snapshot = s_coroutines.ToArray();
            foreach (Coroutine co in snapshot)
            {
                if (co.m_done) continue;
                if (co.m_owner.m_destroyed) { co.m_done = true; continue; }
                // A routine that yielded earlier in this frame goes on in the next one (end of frame excepted).
                if (co.m_lastStepFrame == Time.frameCount && !(endOfFrame && co.m_waitKind == 2)) continue;
                bool ready;
                switch (co.m_waitKind)
                {
                    case 0: ready = !endOfFrame; break;
                    case 1: ready = !endOfFrame && Time.time >= co.m_until; break;
                    case 2: ready = endOfFrame; break;
                    case 3: ready = !endOfFrame && (co.m_waitCoroutine == null || co.m_waitCoroutine.m_done); break;
                    case 4: ready = !endOfFrame && SafeDone(co); break;
                    default: ready = !endOfFrame; break;
                }
                if (ready) Step(co);
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        static bool SafeDone(Coroutine co)
        {
            try { return co.m_waitDone(); }
            catch (Exception e) { Debug.LogException(e); return true; }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_invokes.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_invokes.Exists(e => e.owner == (object)owner && (method == null || e.method == method));
        }
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (e.owner.m_destroyed) { s_invokes.Remove(e); continue; }
                if (Time.time < e.time || !s_invokes.Contains(e)) continue;
                if (e.repeat > 0f) e.time += e.repeat; else s_invokes.Remove(e);
                if (e.owner.m_gameObject.activeInHierarchy) InvokeByName(e.owner, e.method, null, false);
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<Transform> tree = go.transform.GetAllInTree();
                foreach (Transform t in tree)
                    foreach (Component c in t.m_gameObject.m_components.ToArray()) DisableAndDestroyMessage(c);
                if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
                else RemoveRoot(go);
                foreach (Transform t in tree)
                {
                    foreach (Component c in t.m_gameObject.m_components) c.OnEngineDestroyed();
                    t.m_gameObject.OnEngineDestroyed();
                }
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                if (comp is Transform) { Debug.LogError("Destroying the Transform of a GameObject is not allowed: destroy the GameObject instead."); return; }
                DisableAndDestroyMessage(comp);
                if (comp.m_gameObject != null) comp.m_gameObject.m_components.Remove(comp);
                comp.OnEngineDestroyed();
                return;
            }
            obj.OnEngineDestroyed();
        }

        static void DisableAndDestroyMessage(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.m_destroyed) return;
            if (mb.m_onEnabled) { mb.m_onEnabled = false; CallMessage(mb, "OnDisable"); }
            StopCoroutines(mb, co => true);
            CancelInvoke(mb, null);
            if (mb.m_awoken) CallMessage(mb, "OnDestroy");
            mb.m_destroyed = true;
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 8 && s_pendingDestroys.Count > 0; guard++)
            {
                List<KeyValuePair<Object, float>> due = s_pendingDestroys.FindAll(p => p.Value <= Time.time);
                if (due.Count == 0) break;
                s_pendingDestroys.RemoveAll(p => p.Value <= Time.time);
                foreach (KeyValuePair<Object, float> p in due) if (p.Key != null) DestroyNow(p.Key);
            }
        }

        // ---- scenes ----
        internal static AsyncOperation RequestLoadScene(string name)
        {
            s_pendingScene = name;
            // Loaded at once; it waits at 90% while its activation is held back (allowSceneActivation false).
            s_pendingSceneOp = new AsyncOperation { progress = 0.9f };
            return s_pendingSceneOp;
        }

        /// <summary>Loads a scene now: clears every root object not marked DontDestroyOnLoad, raises the
        /// SceneLoaded event (where the player builds the scene's objects), then OnLevelWasLoaded on the scripts.</summary>
        public static void LoadSceneNow(string name)
        {
            foreach (GameObject root in GetRootObjects())
                if (!root.m_dontDestroyOnLoad) DestroyNow(root);
            Application.s_loadedLevelName = name;
            Application.s_loadedLevel = Application.LevelIndex(name);
            Time.s_levelLoadTime = Time.time;
            if (SceneLoaded != null) SceneLoaded(name);
            foreach (GameObject root in GetRootObjects())
                foreach (Component c in root.GetComponentsInChildren(typeof(MonoBehaviour), true))
                {
                    MonoBehaviour mb = (MonoBehaviour)c;
                    MethodInfo m = FindMethod(mb.GetType(), "OnLevelWasLoaded", true);
                    if (m != null) Call(mb, m, Application.s_loadedLevel);
                }
        }

        // ---- the frame ----
        /// <summary>Runs one frame: time advances, pending Start, Update, Invoke, coroutines, LateUpdate,
        /// end-of-frame coroutines, destroys, a requested scene load (unless its activation is held back).</summary>
        public static void RunFrame()
        {
            // Time moves on by the fixed FrameDeltaTime every frame in this stub, whatever real
            // time has passed, unlike Unity, where the frame step is the measured time of the
            // previous frame.
            Time.Advance(FrameDeltaTime);

            Action[] queued;
            lock (s_mainQueueLock) { queued = s_mainQueue.ToArray(); s_mainQueue.Clear(); }
            foreach (Action a in queued)
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }

            s_behaviours.RemoveAll(b => b.m_destroyed);
            for (int pass = 0; pass < 4; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_behaviours.ToArray())
                {
                    if (mb.m_destroyed || !mb.m_onEnabled || mb.m_started) continue;
                    mb.m_started = true; any = true;
                    CallMessage(mb, "Start");
                }
                if (!any) break;
            }
            CallAll("Update");
            RunInvokes();
            RunCoroutines(false);
            CallAll("LateUpdate");
            RunCoroutines(true);
            ProcessDestroys();

            if (s_pendingScene != null && s_pendingSceneOp.allowSceneActivation)
            {
                string scene = s_pendingScene; AsyncOperation op = s_pendingSceneOp;
                s_pendingScene = null; s_pendingSceneOp = null;
                LoadSceneNow(scene);
                if (op != null) op.Complete();
            }
        }

        /// <summary>The application goes to the background for the given seconds and comes back: the scripts get
        /// OnApplicationPause(true), real time passes with no frame run, then OnApplicationPause(false).</summary>
        public static void PauseApplication(float seconds)
        {
            foreach (bool paused in new[] { true, false })
            {
                foreach (MonoBehaviour mb in s_behaviours.ToArray())
                {
                    MethodInfo m = mb.m_destroyed || !mb.m_onEnabled ? null : FindMethod(mb.GetType(), "OnApplicationPause", true);
                    if (m != null) Call(mb, m, paused);
                }
                if (paused) Time.Sleep(seconds);
            }
        }

        /// <summary>Runs n frames.</summary>
        public static void RunFrames(int n) { for (int i = 0; i < n; i++) RunFrame(); }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in s_behaviours.ToArray())
            {
                if (mb.m_destroyed || !mb.m_onEnabled || !mb.m_started) continue;
                CallMessage(mb, message);
            }
        }
    }
}
