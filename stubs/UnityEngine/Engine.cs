// Stands in for the Unity engine: the player's frame loop, scene loading, input and the screen.
// The start registers the scenes and feeds the input; the screen is printed as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Only Escape and Space exist here, unlike Unity's KeyCode, which covers the whole keyboard
    /// and mouse.
    /// </summary>
    public enum KeyCode { Escape, Space }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }

    public static class Engine
    {
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName;
        public static bool Quit;
        internal static List<GameObject> Objects = new List<GameObject>();
        internal static string Pending;
        static bool _building;
        static List<Timer> _timers = new List<Timer>();
        static List<KeyValuePair<MonoBehaviour, IEnumerator>> _routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        static HashSet<(Collider2D, Collider2D)> _touching = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        class Timer { public Component Owner; public string Method; public float At; public Action Act; }

        /// <summary>Loads a registered scene now: the old scene's objects, timers and coroutines go.</summary>
        public static void Load(string name)
        {
            Pending = null;
            if (!Scenes.ContainsKey(name))
            {
                Console.WriteLine("Error: scene '" + name + "' is not in the build");
                return;
            }
            Objects.Clear(); _timers.Clear(); _routines.Clear(); _touching.Clear();
            Input.Clear();
            SceneName = name;
            Console.WriteLine("-- scene " + name);
            _building = true;
            Scenes[name]();
            _building = false;
            foreach (GameObject g in Objects.Where(o => o.transform.parent == null).ToList())
                if (g.activeSelf) Activate(g);
        }

        /// <summary>Takes a scene object out of the scene, to serve as a prefab for Instantiate.</summary>
        public static void Prefab(GameObject g)
        {
            Objects.Remove(g);
            foreach (Transform child in g.transform.children) Prefab(child.gameObject);
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            // Each frame here runs FixedUpdate exactly once, before Update, with a fixed step.
            // Unity may run FixedUpdate zero or several times per frame.
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.isActiveAndEnabled) Call(b, "FixedUpdate");
            Triggers();
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.isActiveAndEnabled) Call(b, "Update");
            foreach (Timer t in _timers.Where(t => t.At <= Time.time + 0.001f).OrderBy(t => t.At).ToList())
                if (_timers.Remove(t)) Guard(t.Act);
            foreach (var r in _routines.ToList())
            {
                (r.Value.Current as WWW)?.Wait();
                if (!Guard(() => r.Value.MoveNext())) _routines.Remove(r);
            }
            Input.EndFrame();
            if (Pending != null) Load(Pending);
        }

        public static void Press(KeyCode key) { Input.keys.Add(key); }

        public static void Mouse(int frames) { Input.mouseDown = true; Input.held = frames; }

        /// <summary>The renderer's stand-in: what a player would see of the active objects.</summary>
        public static string Screen()
        {
            StringBuilder s = new StringBuilder("== " + SceneName + " at " + Time.time.ToString("0.00") + " s\n");
            foreach (GameObject g in Objects.Where(o => o.transform.parent == null)) Print(g, 0, s);
            return s.ToString();
        }

        static void Print(GameObject g, int depth, StringBuilder s)
        {
            if (!g.activeSelf) return;
            Vector3 p = g.transform.position;
            s.Append(' ', depth * 2).Append(g.name).Append(" (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ")");
            if (g.transform.rotation.eulerAngles.z != 0) s.Append(" tilt " + g.transform.rotation.eulerAngles.z.ToString("0"));
            foreach (Component c in g.components) s.Append(c.Describe());
            s.Append('\n');
            foreach (Transform child in g.transform.children) Print(child.gameObject, depth + 1, s);
        }

        internal static List<T> Live<T>() where T : Component
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        /// <summary>Awake (once) and OnEnable for the object and its active children.</summary>
        internal static void Activate(GameObject g)
        {
            if (_building) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                if (b.enabled && g.activeInHierarchy) Call(b, "OnEnable");
            }
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeSelf && g.activeInHierarchy) Activate(child.gameObject);
        }

        static void Triggers()
        {
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<CircleCollider2D> cs = Live<CircleCollider2D>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    CircleCollider2D a = cs[i], b = cs[j];
                    if (!a.isActiveAndEnabled || !b.isActiveAndEnabled || Related(a.transform, b.transform) || Related(b.transform, a.transform)
                        || Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (_touching.Contains((a, b))) continue;
                    // Only OnTriggerEnter2D is sent, and only between circle colliders. Unity also
                    // sends OnTriggerStay2D and OnTriggerExit2D.
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            now.RemoveWhere(p => !p.Item1.isActiveAndEnabled || !p.Item2.isActiveAndEnabled);
            _touching = now;
        }

        static bool Related(Transform child, Transform parent)
        {
            for (Transform t = child; t != null; t = t.parent)
                if (t == parent) return true;
            return false;
        }

        internal static void After(Component owner, string method, float delay, Action act)
        {
            _timers.Add(new Timer { Owner = owner, Method = method, At = Time.time + delay, Act = act });
        }

        internal static void Cancel(Component owner, string method)
        {
            _timers.RemoveAll(t => t.Owner == owner && t.Method == method);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (Guard(() => routine.MoveNext())) _routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
        }

        internal static void Send(GameObject g, string method, params object[] args)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, method, args);
        }

        /// <summary>Calls a script's message method by name, private ones too, as Unity does.</summary>
        internal static void Call(MonoBehaviour b, string name, params object[] args)
        {
            if (!_methods.TryGetValue((b.GetType(), name), out MethodInfo m))
            {
                for (Type t = b.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= args.Length);
                _methods[(b.GetType(), name)] = m;
            }
            if (m != null) Guard(() => m.Invoke(b, m.GetParameters().Length == 0 ? null : args));
        }

        /// <summary>As in Unity, a script's exception is logged and the game goes on.</summary>
        static bool Guard(Func<bool> f)
        {
            try { return f(); }
            catch (Exception e)
            {
                Console.Error.WriteLine((e.InnerException ?? e).ToString());
                return false;
            }
        }

        static void Guard(Action a) { Guard(() => { a(); return true; }); }
    }

    public static class Application
    {
        /// <summary>
        /// In this stub the platform can be set and defaults to LinuxPlayer. In Unity,
        /// Application.platform is read-only and reports the real player.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name)
        {
            if (Engine.Scenes.ContainsKey(name)) Engine.Pending = name;
            else Console.WriteLine("Error: scene '" + name + "' is not in the build");
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.Quit = true;
        }

        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is a fixed, writable 0.02 here. Unity measures it anew each frame and does not
        /// let scripts set it.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
        public static float time;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool mouseDown;
        internal static int held;

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static bool GetMouseButton(int button) { return button == 0 && held > 0; }

        internal static void EndFrame()
        {
            keys.Clear();
            mouseDown = false;
            if (held > 0) held--;
        }

        internal static void Clear() { EndFrame(); held = 0; }
    }

    public static class Random
    {
        static System.Random _random = new System.Random();

        public static int seed { set { _random = new System.Random(value); } }

        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) { return _random.Next(min, max); }

        /// <summary>max included.</summary>
        public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
    }
}
