// NOT a Unity type: `Host` is the host API of this Unity engine stand-in. The program that plays the Unity
// player (the example, the tests) uses it to run the player loop, to set what the engine would take from the
// device and the build (paths, platform, screen, input), and to answer the engine's requests for content that
// would come from scene and prefab files (SceneLoaded, PrefabFactory).
//
// One Frame(): Time advances by FrameStep (scaled by Time.timeScale); Start for new scripts; FixedUpdate as
// many times as fixed steps fit; Update; due Invokes; coroutines; LateUpdate; WaitForEndOfFrame coroutines;
// due Destroys (OnDisable/OnDestroy); a pending scene load (Application.LoadLevel, LoadLevelAsync): every
// object not kept by DontDestroyOnLoad is destroyed, loadedLevelName is set and SceneLoaded is raised, so the
// host creates the new scene's objects (their Awake/OnEnable run after the handler returns, as when a scene
// file is read; their Start comes in the next frame). Exceptions thrown by scripts are caught and logged
// (and kept in Exceptions), as Unity does. Engine state is static: one player per process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // ---- settings (kept by Reset)

        /// Seconds of unscaled time per Frame().
        public static float FrameStep = 1f / 30f;
        public static string StreamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        /// Folder of Resources.Load's text assets: "<path>.<any extension>" under it is a TextAsset.
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// File that keeps PlayerPrefs between runs (null: in memory only).
        public static string PlayerPrefsFile;
        /// URL host (or host:port) -> address used by WWW instead, e.g. "res.example" -> "127.0.0.1:8080".
        public static readonly Dictionary<string, string> UrlHostMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// Scene names in build order: Application.loadedLevel is the index there (-1 when absent).
        public static readonly List<string> LevelNames = new List<string>();
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        public static NetworkReachability InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int ScreenWidth = 1280;
        public static int ScreenHeight = 720;
        public static string DeviceUniqueIdentifier = Guid.NewGuid().ToString("N");
        public static string DeviceModel = "StandIn Device";
        public static string OperatingSystem = Environment.OSVersion.ToString();
        public static int HttpTimeoutSeconds = 30;
        /// Debug.Log* lines also go to Console.Out.
        public static bool LogToConsole = true;

        // ---- hooks the host answers (kept by Reset)

        /// Raised after a scene switch with the new scene's name; create its objects here.
        public static Action<string> SceneLoaded;
        /// Consulted first by Resources.Load and AssetBundle.Load with the asset path; may return a template
        /// GameObject (objects made inside are templates, not scene objects) or another Object; null = not handled.
        public static Func<string, Object> PrefabFactory;
        /// Called with every log line (Debug.Log*, script exceptions).
        public static Action<string> Log;
        /// Called with every recorded Android call, so the host can answer as the device's native code would.
        public static Action<AndroidJavaObject.Record> AndroidCall;

        // ---- input for the next frame (cleared after each frame, except MousePosition)

        public static Vector3 MousePosition;
        public static readonly HashSet<int> MouseButtonsDown = new HashSet<int>();
        public static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();

        // ---- what the host can read

        public static readonly List<string> LogLines = new List<string>();
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// Set by Application.Quit.
        public static bool QuitRequested;

        /// The objects in the scene (active or not; not templates), in creation order.
        public static GameObject[] SceneObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in objects) if (!go.m_isAsset) list.Add(go);
            return list.ToArray();
        }

        // ---- player loop

        public static void Frame()
        {
            if (inFrame) throw new InvalidOperationException("Host.Frame called inside a frame");
            inFrame = true;
            try
            {
                frameCount++;
                unscaledDeltaTime = FrameStep;
                deltaTime = FrameStep * timeScale;
                time += deltaTime;
                realtime += FrameStep;

                RunStarts();
                fixedAccumulator += deltaTime;
                for (int n = 0; fixedDeltaTime > 0f && fixedAccumulator >= fixedDeltaTime && n < 8; n++)
                {
                    fixedAccumulator -= fixedDeltaTime;
                    inFixed = true;
                    try { CallAll("FixedUpdate"); }
                    finally { inFixed = false; }
                }
                if (fixedAccumulator >= fixedDeltaTime) fixedAccumulator = 0;
                RunStarts();
                CallAll("Update");
                RunInvokes();
                RunCoroutines(false);
                CallAll("LateUpdate");
                RunCoroutines(true);
                RunDestroys();
                RunLoads();
                MouseButtonsDown.Clear();
                KeysUp.Clear();
            }
            finally
            {
                inFrame = false;
            }
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        /// Runs frames until done() is true (checked before each frame) or maxFrames ran; returns done().
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Frame();
            }
            return done();
        }

        /// Switches to the scene now, as a load at the end of a frame would (destroy, set the name, SceneLoaded).
        public static void LoadScene(string name)
        {
            SwitchScene(name);
        }

        /// Runs build with Awake/OnEnable held back until it returns, as when a scene file is read.
        public static void Build(Action build)
        {
            BeginSuspend();
            try { build(); }
            finally { EndSuspend(); }
        }

        /// A template GameObject (like a prefab asset): not in the scene, its scripts get no messages;
        /// Instantiate makes scene copies. Children parented under it become template objects too.
        public static GameObject CreatePrefab(string name)
        {
            building++;
            try { return new GameObject(name); }
            finally { building--; }
        }

        /// Destroys every object (OnDisable/OnDestroy run), drops coroutines, invokes, pending loads and cached
        /// assets, clears PlayerPrefs in memory (a PlayerPrefsFile is read again), the input, the logs and the
        /// recorded Android calls, and resets Time and the loaded level. Settings and hooks stay.
        public static void Reset()
        {
            if (inFrame) throw new InvalidOperationException("Host.Reset called inside a frame");
            foreach (GameObject go in objects.ToArray())
                if ((object)go.transform.m_parent == null) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            startQueue.Clear();
            queued.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingLevels.Clear();
            loads.Clear();
            deferred.Clear();
            suspend = 0;
            building = 0;
            assetCache.Clear();
            PlayerPrefs.ClearMemory();
            frameCount = 0;
            time = 0;
            realtime = 0;
            deltaTime = FrameStep;
            unscaledDeltaTime = FrameStep;
            fixedAccumulator = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            levelName = "";
            targetFrameRate = -1;
            QuitRequested = false;
            MousePosition = default(Vector3);
            MouseButtonsDown.Clear();
            KeysUp.Clear();
            lock (LogLines) LogLines.Clear();
            lock (Exceptions) Exceptions.Clear();
            lock (AndroidJavaObject.Calls) AndroidJavaObject.Calls.Clear();
        }

        // =====================================================================================
        // Engine internals

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        // The scripts in startQueue, looked up without a walk through the list.
        static readonly HashSet<MonoBehaviour> queued = new HashSet<MonoBehaviour>(ReferenceEqualityComparer.Instance);
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly List<string> pendingLevels = new List<string>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<GameObject> deferred = new List<GameObject>();
        static readonly Dictionary<string, Object> assetCache = new Dictionary<string, Object>();
        static int suspend;
        internal static int building;
        static bool inFrame;
        internal static bool inFixed;

        internal static int frameCount;
        internal static double time;
        internal static double realtime;
        internal static float deltaTime = 1f / 30f;
        internal static float unscaledDeltaTime = 1f / 30f;
        internal static float timeScale = 1f;
        internal static float fixedDeltaTime = 0.02f;
        static float fixedAccumulator;
        internal static string levelName = "";
        internal static int targetFrameRate = -1;

        internal sealed class InvokeEntry
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal double due;
            internal readonly float rate;
            internal bool cancelled;

            internal InvokeEntry(MonoBehaviour owner, string method, double due, float rate)
            {
                this.owner = owner;
                this.method = method;
                this.due = due;
                this.rate = rate;
            }
        }

        // Lists of engine objects compare by reference: Object.Equals treats destroyed objects as null.
        internal static bool ContainsRef<T>(List<T> list, T item) where T : class
        {
            foreach (T x in list) if (ReferenceEquals(x, item)) return true;
            return false;
        }

        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }

        // ---- logging

        internal static void WriteLog(string line)
        {
            lock (LogLines) LogLines.Add(line);
            if (LogToConsole) Console.Out.WriteLine(line);
            Action<string> hook = Log;
            if (hook != null) hook(line);
        }

        internal static void Report(Exception ex)
        {
            lock (Exceptions) Exceptions.Add(ex);
            WriteLog("Exception: " + ex);
        }

        // ---- messages by name

        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        /// The method with that name (public or not, on the type or a base) taking argCount parameters.
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + argCount;
            lock (methodCache)
            {
                MethodInfo found;
                if (methodCache.TryGetValue(key, out found)) return found;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount) { found = m; break; }
                    }
                }
                methodCache[key] = found;
                return found;
            }
        }

        /// Invokes the method; an IEnumerator result is started as a coroutine unless asked for.
        static object Invoke(MonoBehaviour target, MethodInfo m, object[] args, bool returnEnumerator)
        {
            object r;
            try
            {
                r = m.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                Report(ex.InnerException ?? ex);
                return null;
            }
            catch (ArgumentException ex)
            {
                Report(ex);
                return null;
            }
            IEnumerator e = r as IEnumerator;
            if (e != null && !returnEnumerator) target.StartCoroutine(e);
            return r;
        }

        internal static void Send(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, 0);
            if (m != null) Invoke(b, m, null, false);
        }

        /// Calls the named method with value (one parameter) or without (none); null when it is missing.
        internal static object CallByName(MonoBehaviour b, string name, object value, bool hasValue, bool returnEnumerator)
        {
            MethodInfo m = null;
            if (hasValue) m = FindMethod(b.GetType(), name, 1);
            if (m != null) return Invoke(b, m, new[] { value }, returnEnumerator);
            m = FindMethod(b.GetType(), name, 0);
            if (m == null && !hasValue)
            {
                m = FindMethod(b.GetType(), name, 1);
                if (m != null)
                {
                    Type p = m.GetParameters()[0].ParameterType;
                    return Invoke(b, m, new[] { p.IsValueType ? Activator.CreateInstance(p) : null }, returnEnumerator);
                }
            }
            if (m == null) return null;
            return Invoke(b, m, null, returnEnumerator);
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if ((object)b != null && !b.m_destroyed) CallByName(b, name, value, hasValue, false);
            }
        }

        static void CallAll(string name)
        {
            // Destroyed scripts leave the list here, not one by one as they go.
            behaviours.RemoveAll(b => b.m_destroyed);
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.m_started && b.m_live && !b.m_destroyed) Send(b, name);
            }
        }

        // ---- activation (Awake, OnEnable, OnDisable, Start)

        internal static void BeginSuspend()
        {
            suspend++;
        }

        internal static void EndSuspend()
        {
            suspend--;
            if (suspend > 0) return;
            suspend = 0;
            while (deferred.Count > 0)
            {
                GameObject[] list = deferred.ToArray();
                deferred.Clear();
                foreach (GameObject go in list) RefreshNow(go);
            }
        }

        /// Brings the scripts of go and everything below it in line with their active/enabled state.
        internal static void Refresh(GameObject go)
        {
            if (suspend > 0)
            {
                if (!ContainsRef(deferred, go)) deferred.Add(go);
                return;
            }
            RefreshNow(go);
        }

        static void RefreshNow(GameObject go)
        {
            if (go.m_destroyed) return;
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if ((object)b != null) RefreshBehaviour(b);
            }
            foreach (Transform child in go.transform.m_children.ToArray()) RefreshNow(child.gameObject);
        }

        static void RefreshBehaviour(MonoBehaviour b)
        {
            if (b.m_destroyed) return;
            if (!b.m_awakened && b.gameObject.activeInHierarchy)
            {
                b.m_awakened = true;
                Send(b, "Awake");
                if (b.m_destroyed) return;
            }
            bool goActive = b.gameObject.activeInHierarchy;
            bool want = goActive && b.m_enabled;
            if (want && !b.m_live)
            {
                b.m_live = true;
                Send(b, "OnEnable");
                if (!b.m_started && queued.Add(b)) startQueue.Add(b);
            }
            else if (!want && b.m_live)
            {
                b.m_live = false;
                Send(b, "OnDisable");
                if (!b.gameObject.activeInHierarchy) StopCoroutines(b);
            }
        }

        static void RunStarts()
        {
            for (int round = 0; round < 100 && startQueue.Count > 0; round++)
            {
                MonoBehaviour[] list = startQueue.ToArray();
                startQueue.Clear();
                queued.Clear();
                foreach (MonoBehaviour b in list)
                {
                    if (b.m_started || !b.m_live || b.m_destroyed) continue;
                    b.m_started = true;
                    Send(b, "Start");
                }
            }
        }

        // ---- coroutines and invokes

        internal static void Step(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Report(ex);
                    co.done = true;
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        co.done = true;
                        // A coroutine waiting on this one goes on at once, as in Unity.
                        foreach (Coroutine waiter in coroutines.ToArray())
                            if (!waiter.done && waiter.wait == co) Step(waiter);
                    }
                    continue;
                }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.wait = y;
                co.waitFrame = frameCount;
                WaitForSeconds w = y as WaitForSeconds;
                if (w != null) co.waitUntil = time + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            object w = co.wait;
            if (w is WaitForSeconds) return time >= co.waitUntil - 1e-6;
            Coroutine other = w as Coroutine;
            if (other != null) return other.done;
            WWW www = w as WWW;
            if (www != null) return www.isDone;
            AsyncOperation op = w as AsyncOperation;
            if (op != null) return op.isDone;
            return true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.m_destroyed) { co.done = true; continue; }
                if ((co.wait is WaitForEndOfFrame) != endOfFrame) continue;
                if (!endOfFrame && co.waitFrame >= frameCount) continue;
                if (Ready(co)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            foreach (Coroutine co in coroutines)
                if ((object)co.owner == b) co.done = true;
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.cancelled || e.owner.m_destroyed) { e.cancelled = true; continue; }
                for (int n = 0; !e.cancelled && time >= e.due - 1e-6 && n < 100; n++)
                {
                    if (e.rate > 0f) e.due += e.rate;
                    else e.cancelled = true;
                    MethodInfo m = FindMethod(e.owner.GetType(), e.method, 0);
                    if (m == null)
                    {
                        Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                        e.cancelled = true;
                        break;
                    }
                    Invoke(e.owner, m, null, false);
                    if (e.owner.m_destroyed) e.cancelled = true;
                }
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        // ---- destroy

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, double>(obj, time + Math.Max(0f, delay)));
        }

        static void RunDestroys()
        {
            if (destroyQueue.Count == 0) return;
            var due = new List<Object>();
            for (int i = destroyQueue.Count - 1; i >= 0; i--)
            {
                if (destroyQueue[i].Value <= time + 1e-6)
                {
                    due.Insert(0, destroyQueue[i].Key);
                    destroyQueue.RemoveAt(i);
                }
            }
            foreach (Object o in due) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            GameObject go = obj as GameObject;
            if ((object)go != null) { DestroyGameObject(go); return; }
            Component c = obj as Component;
            if ((object)c == null) { obj.m_destroyed = true; return; }
            if (c is Transform) { DestroyGameObject(c.gameObject); return; }
            MonoBehaviour b = c as MonoBehaviour;
            if ((object)b != null)
            {
                if (b.m_live) { b.m_live = false; Send(b, "OnDisable"); }
                if (b.m_awakened) Send(b, "OnDestroy");
                Forget(b);
            }
            c.m_destroyed = true;
            if ((object)c.gameObject != null) RemoveRef(c.gameObject.m_components, c);
        }

        static void DestroyGameObject(GameObject root)
        {
            if (root.m_destroyed) return;
            var all = new List<GameObject>();
            Gather(root.transform, all);
            foreach (GameObject go in all)
                foreach (Component c in go.m_components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if ((object)b != null && b.m_live && !b.m_destroyed) { b.m_live = false; Send(b, "OnDisable"); }
                }
            foreach (GameObject go in all)
                foreach (Component c in go.m_components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if ((object)b != null && b.m_awakened && !b.m_destroyed) Send(b, "OnDestroy");
                }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_components)
                {
                    c.m_destroyed = true;
                    MonoBehaviour b = c as MonoBehaviour;
                    if ((object)b != null) Forget(b);
                }
                go.m_destroyed = true;
                RemoveRef(objects, go);
            }
            Transform p = root.transform.m_parent;
            if ((object)p != null) RemoveRef(p.m_children, root.transform);
        }

        static void Gather(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform c in t.m_children.ToArray()) Gather(c, all);
        }

        static void Forget(MonoBehaviour b)
        {
            if (queued.Remove(b)) RemoveRef(startQueue, b);
            StopCoroutines(b);
            foreach (InvokeEntry e in invokes)
                if ((object)e.owner == b) e.cancelled = true;
        }

        // ---- scenes

        internal static void QueueLevel(string name)
        {
            pendingLevels.Add(name);
        }

        internal static AsyncOperation QueueLevelAsync(string name)
        {
            var op = new AsyncOperation();
            op.level = name;
            loads.Add(op);
            return op;
        }

        static void RunLoads()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f)
                {
                    op.progress = Math.Min(0.9f, op.progress + 0.3f);
                }
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    SwitchScene(op.level);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            // Loads asked for while the new scene starts up wait for the next frame.
            string[] levels = pendingLevels.ToArray();
            pendingLevels.Clear();
            foreach (string name in levels) SwitchScene(name);
        }

        static void SwitchScene(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.m_destroyed || go.m_isAsset || go.m_dontDestroy || (object)go.transform.m_parent != null) continue;
                DestroyNow(go);
            }
            destroyQueue.RemoveAll(e => Object.IsNull(e.Key));
            levelName = name;
            WriteLog("Scene loaded: " + name);
            BeginSuspend();
            try
            {
                Action<string> hook = SceneLoaded;
                if (hook != null) hook(name);
            }
            finally
            {
                EndSuspend();
            }
        }

        // ---- assets (Resources.Load, AssetBundle.Load)

        internal static Object LoadAsset(string path, Type type, bool textFiles)
        {
            if (path == null) return null;
            Type want = type ?? typeof(Object);
            string key = path + "|" + want.FullName + "|" + textFiles;
            Object cached;
            if (assetCache.TryGetValue(key, out cached) && !Object.IsNull(cached)) return cached;

            Object result = null;
            Func<string, Object> factory = PrefabFactory;
            if (factory != null)
            {
                Object made;
                building++;
                try { made = factory(path); }
                finally { building--; }
                GameObject g = made as GameObject;
                if ((object)g != null)
                {
                    if (!g.m_isAsset)
                    {
                        Transform.SetAsset(g.transform, true);
                        Refresh(g);
                    }
                    if (typeof(Component).IsAssignableFrom(want)) result = g.GetComponent(want) ?? AddBlank(g, want);
                    else if (want.IsInstanceOfType(g)) result = g;
                }
                else if (!Object.IsNull(made) && want.IsInstanceOfType(made))
                {
                    result = made;
                }
            }
            if ((object)result == null && textFiles && (want == typeof(Object) || want == typeof(TextAsset)))
                result = ReadTextAsset(path);
            if ((object)result == null && want != typeof(TextAsset))
                result = Placeholder(path, want);
            if ((object)result != null) assetCache[key] = result;
            return result;
        }

        static TextAsset ReadTextAsset(string path)
        {
            if (string.IsNullOrEmpty(ResourcesPath)) return null;
            string full = Path.Combine(ResourcesPath, path);
            string dir = Path.GetDirectoryName(full);
            string leaf = Path.GetFileName(full);
            if (!Directory.Exists(dir) || leaf.Length == 0) return null;
            string[] files = Directory.GetFiles(dir, leaf + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            string file = File.Exists(full) ? full : (files.Length > 0 ? files[0] : null);
            if (file == null) return null;
            var t = new TextAsset(File.ReadAllBytes(file));
            t.name = leaf;
            return t;
        }

        static Object Placeholder(string path, Type want)
        {
            string leaf = path.Substring(path.LastIndexOf('/') + 1);
            if (want == typeof(Object) || want == typeof(GameObject)) return CreatePrefab(leaf);
            if (typeof(Component).IsAssignableFrom(want)) return AddBlank(CreatePrefab(leaf), want);
            Type concrete = Concrete(want);
            if (concrete == null) return null;
            Object o;
            try { o = (Object)Activator.CreateInstance(concrete, true); }
            catch (Exception) { o = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(concrete); }
            o.name = leaf;
            return o;
        }

        static Component AddBlank(GameObject g, Type want)
        {
            Type concrete = Concrete(want);
            return concrete == null ? null : g.AddComponent(concrete);
        }

        static Type Concrete(Type t)
        {
            if (!t.IsAbstract) return t;
            foreach (Type c in t.Assembly.GetTypes())
                if (!c.IsAbstract && t.IsAssignableFrom(c)) return c;
            return null;
        }

        // ---- WWW

        /// The URL with its host replaced through UrlHostMap (host:port is looked up first, then the host).
        internal static string MapUrl(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) return url;
            string mapped;
            if (!UrlHostMap.TryGetValue(uri.Authority, out mapped) && !UrlHostMap.TryGetValue(uri.Host, out mapped))
                return url;
            return uri.Scheme + "://" + mapped + uri.PathAndQuery;
        }
    }
}
