// A plain stand-in for the Unity engine: not Unity, only the members that the scripts and the example
// call, behaving as the scripts expect. Objects are listed in one scene; Engine is the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        static readonly List<GameObject> doomed = new List<GameObject>();

        /// <summary>Clones a prefab with its components and their field values; the clone is live.</summary>
        public static Object Instantiate(Object original)
        {
            // Unlike Unity, which also clones a component or any other Object, this accepts only a
            // GameObject and throws an invalid cast for anything else.
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.components.Clear();
            foreach (var c in source.components)
                copy.components.Add(c.Clone(copy));
            foreach (var b in copy.components.OfType<MonoBehaviour>().ToArray())
                b.Send("Awake");
            return copy;
        }

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // A component passed here is ignored, unlike Unity, which removes that component.
            if (obj is GameObject g)
                doomed.Add(g);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        internal static void EndOfFrame()
        {
            foreach (var g in doomed.ToArray())
                g.Remove();
            doomed.Clear();
        }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        internal bool kept;
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        /// <summary>A new object in the scene, with a Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            live = true;
            scene.Add(this);
        }

        /// <summary>The live objects, active or not, as a copy.</summary>
        public static GameObject[] Live() => scene.ToArray();

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (live && c is MonoBehaviour b)
                b.Send("Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no behaviour handles is skipped silently here, unlike Unity's
            // default, which logs an error.
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                b.Send(methodName, value);
        }

        internal void Remove()
        {
            live = false;
            scene.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        internal Component Clone(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Translate(Vector3 translation) => position = position + translation;
    }

    /// <summary>A box of position ± localScale/2, seen in x and y as the game is 2D.</summary>
    public class Collider : Component
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector3 sa = transform.localScale, sb = other.transform.localScale;
            return Math.Abs(a.x - b.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x)
                && Math.Abs(a.y - b.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y);
        }

        /// <summary>Sends OnTriggerEnter to both sides of each pair that has begun to overlap.</summary>
        internal static void Triggers()
        {
            // Here any two overlapping colliders trigger, unlike Unity, which needs isTrigger and
            // a Rigidbody. Only OnTriggerEnter is sent here, never OnTriggerStay or OnTriggerExit.
            var all = GameObject.Live().Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (all[i].Overlaps(all[j]))
                    {
                        now.Add((all[i], all[j]));
                        if (touching.Contains((all[i], all[j])))
                            continue;
                        all[i].gameObject.SendMessage("OnTriggerEnter", all[j]);
                        all[j].gameObject.SendMessage("OnTriggerEnter", all[i]);
                    }
            touching = now;
        }
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float at;
        }

        static readonly List<Routine> routines = new List<Routine>();
        internal bool started;

        /// <summary>Runs the routine to its first yield now, and on from there as its waits end.</summary>
        public void StartCoroutine(IEnumerator routine) => Step(new Routine { owner = this, steps = routine });

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
                return;
            r.at = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        internal static void Resume()
        {
            foreach (var r in routines.ToArray())
            {
                // Coroutines keep running on an inactive object here, unlike Unity, which stops
                // them when the object is deactivated.
                if (r.owner.gameObject.live && r.at > Time.time)
                    continue;
                routines.Remove(r);
                if (r.owner.gameObject.live)
                    Step(r);
            }
        }

        /// <summary>Calls a message by name, as the engine does; one that returns IEnumerator runs as a coroutine.</summary>
        internal void Send(string message, object value = null)
        {
            var m = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m != null && m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator e)
                StartCoroutine(e);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static float time;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// The type argument is ignored: a stored prefab comes back whatever type is asked for,
        /// unlike Unity, which filters by type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) => prefabs.TryGetValue(path, out var p) ? p : null;
    }

    public static class Application
    {
        internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

        /// <summary>Destroys every live object not kept by DontDestroyOnLoad and lays out the level.</summary>
        public static void LoadLevel(string name)
        {
            foreach (var g in GameObject.Live())
                if (!g.kept)
                    g.Remove();
            levels[name]();
        }
    }

    /// <summary>Integers kept in a file of key=value lines, at $PLAYERPREFS_FILE or in the user's data folder.</summary>
    public static class PlayerPrefs
    {
        static string File => Path.GetFullPath(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "playerprefs.txt"));

        static Dictionary<string, int> Read() => !System.IO.File.Exists(File) ? new Dictionary<string, int>()
            : System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static int GetInt(string key) => Read().TryGetValue(key, out var v) ? v : 0;

        /// <summary>
        /// Each set is written to the file at once, unlike Unity, which writes on PlayerPrefs.Save
        /// or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(File));
            System.IO.File.WriteAllLines(File, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>The host's part: levels and prefabs are registered by name, and frames are run.</summary>
    public static class Engine
    {
        public static void Level(string name, Action build) => Application.levels[name] = build;

        /// <summary>A new prefab, named after the path's last part: not live until Instantiate clones it.</summary>
        public static GameObject Prefab(string path)
        {
            var g = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            g.Remove();
            Resources.prefabs[path] = g;
            return g;
        }

        /// <summary>One frame: Start of new behaviours, Update, coroutines, triggers, then the destroys.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            Time.time += dt;
            var objects = GameObject.Live();
            foreach (var b in Behaviours(objects).Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var b in Behaviours(objects).Where(b => b.started))
                b.Send("Update");
            MonoBehaviour.Resume();
            Collider.Triggers();
            Object.EndOfFrame();
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject[] objects) =>
            objects.Where(g => g.live && g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());
    }
}
