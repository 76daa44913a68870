// Stand-in for the Unity engine's player loop and scene loading (UnityEngine): the host hands it a
// builder per scene name (there are no scene files) and runs frames of a given length.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
        }

        public static List<GameObject> Objects = new List<GameObject>();
        public static List<Exception> Exceptions = new List<Exception>();
        public static Action<string> Output = Console.WriteLine;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static HashSet<GameObject> kept = new HashSet<GameObject>();
        static List<Invocation> invocations = new List<Invocation>();
        internal static List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string pendingScene;
        static bool building;
        static double time;

        public static void Reset()
        {
            Objects = new List<GameObject>();
            Exceptions = new List<Exception>();
            scenes = new Dictionary<string, Action>();
            kept = new HashSet<GameObject>();
            invocations = new List<Invocation>();
            loads = new List<AsyncOperation>();
            pendingScene = null;
            time = 0;
            Time.timeScale = 1f;
            Input.Clear();
        }

        public static void AddScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>Destroys every object not kept, then builds the scene; Awakes and OnEnables wait for the whole build.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject o in Objects.Where(o => o.transform.parent == null && !kept.Contains(o)).ToList()) Destroy(o);
            loads.Clear();
            Application.loadedLevelName = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            foreach (GameObject o in Objects.ToList()) if (o.activeInHierarchy) Awaken(o);
        }

        /// <summary>The host's objects that are not in the running scene: they do not run, copies of them do.</summary>
        public static GameObject MakePrefab(GameObject root)
        {
            root.prefab = true;
            return root;
        }

        internal static void Register(GameObject o) { Objects.Add(o); }

        internal static void Keep(GameObject o) { kept.Add(o); }

        /// <summary>
        /// Objects go without OnDisable or OnDestroy here, unlike Unity, which calls both on the
        /// behaviours of an unloaded scene; they are only unlisted and lose their pending invokes.
        /// </summary>
        static void Destroy(GameObject o)
        {
            o.destroyed = true;
            Objects.Remove(o);
            invocations.RemoveAll(i => ReferenceEquals(i.target.gameObject, o));
            foreach (Transform child in o.transform.children) Destroy(child.gameObject);
        }

        internal static void Awaken(GameObject o)
        {
            if (building || !o.activeInHierarchy) return;
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled && !b.onEnabled)
                {
                    b.onEnabled = true;
                    Call(b, "OnEnable");
                }
            }
            foreach (Transform child in o.transform.children.ToList()) Awaken(child.gameObject);
        }

        /// <summary>An object switched off: its behaviours get OnEnable again when it is next on.</summary>
        internal static void Disable(GameObject o)
        {
            // No OnDisable is called here, unlike Unity, which calls it on each enabled behaviour
            // when its object goes inactive.
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) b.onEnabled = false;
            foreach (Transform child in o.transform.children) Disable(child.gameObject);
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Transform || !(pair.Key is Component)) continue;
                for (Type t = pair.Value.GetType(); t.Assembly != typeof(Engine).Assembly || t.Namespace != "UnityEngine"; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(pair.Value);
                        if (value is Object && map.ContainsKey((Object)value)) f.SetValue(pair.Value, map[(Object)value]);
                        // Only fields holding an Object or an array of Objects are pointed at the
                        // copies; a List of Objects still points at the originals, unlike Unity's
                        // Instantiate, which remaps serialized lists too.
                        if (value is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                        {
                            Array array = (Array)((Array)value).Clone();
                            for (int i = 0; i < array.Length; i++)
                            {
                                Object item = (Object)array.GetValue(i);
                                if (!ReferenceEquals(item, null) && map.ContainsKey(item)) array.SetValue(map[item], i);
                            }
                            f.SetValue(pair.Value, array);
                        }
                    }
                }
            }
            Awaken(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.active = original.active;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            if (parent != null) copy.transform.SetParent(parent);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component cc = (Component)c.ShallowCopy();
                cc.gameObject = copy;
                if (cc is MonoBehaviour) ((MonoBehaviour)cc).awoken = ((MonoBehaviour)cc).started = ((MonoBehaviour)cc).onEnabled = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, due = time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == target && i.method == method);
        }

        /// <summary>Calls a game callback by name, public or not; what it throws is logged and the frame goes on.</summary>
        public static void Call(MonoBehaviour target, string method, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
            {
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                    null, args.Select(a => a == null ? typeof(object) : a.GetType()).ToArray(), null);
            }
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Exceptions.Add(e.InnerException);
                Debug.Log("Exception in " + target.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && b.awoken).ToList();
        }

        /// <summary>Starts the behaviours that have not started yet; the host calls it before input reaches them.</summary>
        public static void StartNew()
        {
            for (List<MonoBehaviour> fresh; (fresh = Running().Where(b => !b.started).ToList()).Count > 0;)
            {
                foreach (MonoBehaviour b in fresh)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        /// <summary>One frame: Starts, Updates, LateUpdates, the invokes that fall due, then a pending scene load.</summary>
        public static void Frame(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            time += Time.deltaTime;
            StartNew();
            foreach (MonoBehaviour b in Running()) if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (MonoBehaviour b in Running()) if (b.started && b.gameObject.activeInHierarchy) Call(b, "LateUpdate");
            foreach (Invocation i in invocations.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                if (!invocations.Contains(i)) continue;
                if (i.repeat < 0) invocations.Remove(i);
                else i.due += Math.Max(i.repeat, 0.0001f);
                Call(i.target, i.method);
            }
            Input.Clear();
            AsyncOperation ready = loads.FirstOrDefault(l => l.allowSceneActivation);
            if (ready != null && pendingScene == null) pendingScene = ready.sceneName;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static List<KeyCode> keysDown = new List<KeyCode>();
        public static bool mouseDown, mouseUp;
        public static int touchCount;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// Only button 0 is ever down or up here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        internal static void Clear()
        {
            keysDown.Clear();
            mouseDown = mouseUp = false;
            touchCount = 0;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in this dictionary for the run only, unlike Unity's PlayerPrefs, which keeps
        /// them on disk.
        /// </summary>
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>For the host: the stored value as text, or null.</summary>
        public static string Show(string key) { object v; return values.TryGetValue(key, out v) ? v.ToString() : null; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal string sceneName;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static string lastOpenedURL;
        public static bool hasQuit;

        public static void LoadLevel(string name) { Engine.pendingScene = name; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            // Nothing loads over several frames as in Unity: at the end of a Frame, the first
            // listed load that allows activation is taken, unless a LoadLevel name is already
            // pending.
            AsyncOperation load = new AsyncOperation { sceneName = name };
            Engine.loads.Add(load);
            return load;
        }

        public static void OpenURL(string url)
        {
            // Nothing opens here, unlike Unity, which hands the URL to the system.
            lastOpenedURL = url;
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            // The game keeps running here, unlike Unity's Quit, which closes the player.
            hasQuit = true;
            Debug.Log("Application.Quit");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, unlike Unity, which reports the real screen.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Named by the game's using lines only; scenes load through Application.</summary>
    public static class SceneManager { }
}
