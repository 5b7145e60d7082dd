// Stand-in for the Unity engine (UnityEngine): the part of Unity that loads a scene and runs its frames, for the host
// and the tests. Unity's messages (Awake, OnEnable, OnDisable, Start, Update) reach behaviours by reflection, private
// methods included. An exception in a message is logged and kept in Engine.Errors, and the frame goes on, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static bool started, inFrame;

        public static float FrameTime = 1f / 30f;
        public static readonly List<Exception> Errors = new List<Exception>();

        public static IEnumerable<GameObject> Objects => all.Where(g => !g.destroyed && !g.asset);

        public static void Reset()
        {
            // As when Unity unloads a scene, the dropped objects compare equal to null.
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            all.Clear();
            pendingDestroy.Clear();
            Errors.Clear();
            started = false;
            Time.deltaTime = 0f;
            Input.SetTouch(null);
            TouchScreenKeyboard.Opened = null;
            Resources.prefabs.Clear();
        }

        internal static void Register(GameObject g) => all.Add(g);

        // Unity's scene file assigns every inspector reference; here each one still unset gets a blank object named
        // after the field (array elements: the name plus the index). Then the active objects wake.
        public static void StartScene()
        {
            var queue = new Queue<Behaviour>(Objects.SelectMany(g => g.components.OfType<Behaviour>()));
            while (queue.Count > 0)
            {
                Behaviour b = queue.Dequeue();
                for (Type t = b.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                        {
                            continue;
                        }
                        Type et = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                        if (et != typeof(GameObject) && !typeof(Component).IsAssignableFrom(et))
                        {
                            continue;
                        }
                        if (!f.FieldType.IsArray)
                        {
                            if (!(f.GetValue(b) is Object o) || !o)
                            {
                                f.SetValue(b, Blank(et, f.Name, queue));
                            }
                            continue;
                        }
                        var array = (Array)f.GetValue(b) ?? Array.CreateInstance(et, 0);
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (!(array.GetValue(i) is Object o) || !o)
                            {
                                array.SetValue(Blank(et, f.Name + i, queue), i);
                            }
                        }
                        f.SetValue(b, array);
                    }
                }
            }
            started = true;
            foreach (GameObject g in Objects.ToList().Where(g => g.activeInHierarchy))
            {
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                {
                    if (!b.awoken && g.activeInHierarchy)
                    {
                        Wake(b);
                    }
                }
            }
        }

        static Object Blank(Type type, string name, Queue<Behaviour> queue)
        {
            var g = new GameObject(name);
            if (type == typeof(GameObject))
            {
                return g;
            }
            Component c = type == typeof(Transform) ? g.transform : g.AddComponent(type);
            if (c is Behaviour b)
            {
                queue.Enqueue(b);
            }
            return c;
        }

        // One frame: Time.deltaTime is FrameTime; Start runs before a behaviour's first Update; then every Update.
        public static void Frame()
        {
            inFrame = true;
            Time.deltaTime = FrameTime;
            var behaviours = Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b.started && Running(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && Running(b))
                {
                    Send(b, "Update");
                }
            }
            inFrame = false;
            foreach (Object o in pendingDestroy.ToList())
            {
                DestroyNow(o);
            }
            pendingDestroy.Clear();
            Input.SetTouch(null);
        }

        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds - FrameTime / 2f; t += FrameTime)
            {
                Frame();
            }
        }

        static bool Running(Behaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Wake(Behaviour b)
        {
            if (!started)
            {
                return;
            }
            b.awoken = true;
            Send(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable");
            }
        }

        // Sends OnEnable/OnDisable (Awake first) to the behaviours whose object changed activity.
        internal static void Activated(List<GameObject> tree, List<bool> before)
        {
            if (!started)
            {
                return;
            }
            for (int i = 0; i < tree.Count; i++)
            {
                bool was = before != null && before[i];
                bool now = tree[i].activeInHierarchy;
                if (was == now)
                {
                    continue;
                }
                foreach (Behaviour b in tree[i].components.OfType<Behaviour>().ToList())
                {
                    if (now && !b.awoken)
                    {
                        Wake(b);
                    }
                    else if (b.awoken && b.enabled && tree[i].activeInHierarchy == now)
                    {
                        Send(b, now ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        internal static void Send(Behaviour b, string message)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = m;
            }
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
        }

        // Unity destroys at the end of the frame; outside a frame it is done at once.
        internal static void Destroy(Object o)
        {
            if (inFrame)
            {
                pendingDestroy.Add(o);
            }
            else
            {
                DestroyNow(o);
            }
        }

        static void DestroyNow(Object o)
        {
            if (!o)
            {
                return;
            }
            if (o is Component c && !(o is Transform))
            {
                if (c is Behaviour b && Running(b))
                {
                    Send(b, "OnDisable");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = o as GameObject ?? ((Component)o).gameObject;
            var tree = g.AllInTree().ToList();
            foreach (GameObject d in tree)
            {
                foreach (Behaviour b in d.components.OfType<Behaviour>())
                {
                    if (Running(b))
                    {
                        Send(b, "OnDisable");
                    }
                }
            }
            g.transform.parent?.children.Remove(g.transform);
            foreach (GameObject d in tree)
            {
                d.destroyed = true;
                d.components.ForEach(x => x.destroyed = true);
                all.Remove(d);
            }
        }

        internal static void MakeAsset(GameObject g)
        {
            foreach (GameObject d in g.AllInTree())
            {
                d.asset = true;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Touch? current;

        public static int touchCount => current.HasValue ? 1 : 0;
        /// <summary>
        /// The index is ignored and there is at most one touch; with none, reading Value throws.
        /// Unity returns the touch at the given index.
        /// </summary>
        public static Touch GetTouch(int index) => current.Value;

        // For the host and tests: the touch of the next frame only.
        public static void SetTouch(Vector2 position, TouchPhase phase) => current = new Touch { position = position, phase = phase };
        internal static void SetTouch(Touch? touch) => current = touch;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider ? collider.transform : null;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        // The enabled box collider of an active object whose box holds the point; the one nearest the camera wins.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            BoxCollider2D best = null;
            foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
            {
                foreach (BoxCollider2D c in g.components.OfType<BoxCollider2D>())
                {
                    Vector3 s = g.transform.lossyScale;
                    Vector3 centre = g.transform.position + new Vector3(c.offset.x * s.x, c.offset.y * s.y, 0f);
                    // Only BoxCollider2D components are tested, as a point test at origin, and the
                    // direction is never read; rotation is ignored. Unity's Raycast casts along
                    // the direction and can hit any Collider2D.
                    if (c.enabled && Math.Abs(origin.x - centre.x) <= Math.Abs(c.size.x * s.x) / 2f && Math.Abs(origin.y - centre.y) <= Math.Abs(c.size.y * s.y) / 2f
                        && (best == null || centre.z <= best.transform.position.z))
                    {
                        best = c;
                    }
                }
            }
            return new RaycastHit2D { collider = best };
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // The folder that holds the game's Resources (src/Assets/Resources); found from the working folder by default.
        public static string Root = FindRoot();

        static string FindRoot()
        {
            foreach (string start in new[] { Environment.CurrentDirectory, AppContext.BaseDirectory })
            {
                for (var d = new System.IO.DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string p = System.IO.Path.Combine(d.FullName, "src", "Assets", "Resources");
                    if (System.IO.Directory.Exists(p))
                    {
                        return p;
                    }
                }
            }
            return "Resources";
        }

        // For the scene builder: a prefab that Resources.Load finds by name. It leaves the scene, as an asset.
        public static void Register(string name, GameObject prefab)
        {
            Engine.MakeAsset(prefab);
            prefabs[name] = prefab;
        }

        /// <summary>
        /// Only names given to Register are found, and any other name gives null. Unity loads any
        /// asset under a Resources folder by its path.
        /// </summary>
        public static Object Load(string name) => prefabs.TryGetValue(name, out GameObject g) ? g : null;

        public static T[] LoadAll<T>(string folder) where T : Sprite, new()
        {
            string dir = System.IO.Path.Combine(Root, folder.TrimEnd('/'));
            if (!System.IO.Directory.Exists(dir))
            {
                return new T[0];
            }
            // Each file becomes a new object carrying only its file name; no image is read and
            // files are not checked for type. Unity loads the assets of type T in that folder.
            return System.IO.Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = System.IO.Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => min >= max ? min : random.Next(min, max);
        /// <summary>
        /// NextDouble is below 1, so max itself is never returned. Unity's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Application
    {
        static string dataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".casesimulator");

        // A folder the host or a test sets; it exists when read, as on a device.
        public static string persistentDataPath
        {
            get => System.IO.Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        // No browser here: the link is only reported.
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum TouchScreenKeyboardType { Default, NumberPad }

    public class TouchScreenKeyboard
    {
        // For the host and tests: the keyboard the game opened last.
        public static TouchScreenKeyboard Opened;

        public string text;
        public bool done;

        /// <summary>
        /// The type is ignored and nothing is shown; done stays false unless a test sets it. Unity
        /// opens the on-screen keyboard of that type.
        /// </summary>
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type) => Opened = new TouchScreenKeyboard { text = text };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception e) => Console.Error.WriteLine(e);
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts name this namespace but call nothing in it.
    public static class SceneManager { }
}

namespace UnityEngine.Events
{
    // The scripts name this namespace but call nothing in it.
    public class UnityEvent { }
}
