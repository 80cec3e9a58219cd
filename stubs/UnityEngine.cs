// Stand-in for the Unity engine, which can't run here: only the members that src/ calls, plus the
// frame (Engine) and the live objects that example/ and the tests drive them with. Rotations turn
// about z alone, as in this 2D game. No speaker, screen or browser: sounds and addresses are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static int frames;

        /// <summary>
        /// Every live object, children included.
        /// </summary>
        public static IEnumerable<GameObject> Objects => roots.SelectMany(g => g.Tree()).ToList();

        /// <summary>
        /// Runs one frame: Start for each object that has not started, Update for each, then the
        /// objects destroyed during the frame go, with their children.
        /// </summary>
        public static void Frame()
        {
            foreach (GameObject g in Objects)
            {
                if (!g.started)
                {
                    g.started = true;
                    g.SendMessage("Start");
                }
                g.SendMessage("Update");
            }
            foreach (GameObject g in doomed)
            {
                (g.parent == null ? roots : g.parent.children).Remove(g);
            }
            doomed.Clear();
            frames++;
        }

        /// <summary>
        /// Empties the scene, as loading a new one does.
        /// </summary>
        public static void Clear()
        {
            roots.Clear();
            doomed.Clear();
            frames = 0;
        }
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            // A component passed here is ignored in this stub. Unity would remove it.
            if (obj is GameObject g)
            {
                Engine.doomed.Add(g);
            }
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return ((GameObject)original).Clone(null, position, rotation);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        public readonly List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        internal bool started;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, null)
        {
            Engine.roots.Add(this);
        }

        // A prefab's object, or a child: not a root of the scene.
        internal GameObject(string name, GameObject parent)
        {
            this.name = name;
            this.parent = parent;
            transform.gameObject = this;
            parent?.children.Add(this);
        }

        internal IEnumerable<GameObject> Tree()
        {
            return children.SelectMany(c => c.Tree()).Prepend(this);
        }

        internal GameObject Clone(GameObject parent, Vector3 position, Quaternion rotation)
        {
            GameObject copy = parent == null ? new GameObject(name) : new GameObject(name, parent);
            copy.tag = tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in components)
            {
                // The copies are fresh instances with default field values. Unity copies the
                // serialized fields.
                copy.AddComponent(c.GetType());
            }
            foreach (GameObject child in children)
            {
                // Children get the root's position here. Unity keeps each child's offset.
                child.Clone(copy, position, rotation);
            }
            return copy;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            // The transform is not in this list, so GetComponent<Transform>() gives null here.
            // Unity returns the transform.
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            Type[] types = value == null ? Type.EmptyTypes : new[] { value.GetType() };
            foreach (Component c in components.ToList())
            {
                // A missing method is silently skipped in this stub. Unity's default SendMessage
                // logs an error when nothing receives it.
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null)
                    ?.Invoke(c, value == null ? null : new[] { value });
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Objects.Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        public Vector3 up
        {
            get { return new Vector3(-MathF.Sin(rotation.angle), MathF.Cos(rotation.angle), 0f); }
            set { rotation.angle = MathF.Atan2(-value.x, value.y); }
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y;
            float distance = MathF.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta)
            {
                return target;
            }
            return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
        }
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
    }

    public struct Quaternion
    {
        // Radians about z.
        internal float angle;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z)
        {
            // The x and y angles are ignored here. Unity rotates about all three axes.
            return new Quaternion { angle = z * MathF.PI / 180f };
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The maximum is left out.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        // Both ends can come.
        public static float Range(float min, float max)
        {
            return min + (max - min) * random.Next(int.MaxValue) / (int.MaxValue - 1f);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is fixed in the stub. Unity measures each frame.
        /// </summary>
        public static float deltaTime = 1f / 60f;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool buttonHeld;

        public static bool GetMouseButton(int button)
        {
            // Buttons other than 0 are never down here. Unity reports all three.
            return button == 0 && buttonHeld;
        }
    }

    /// <summary>
    /// An orthographic camera on a 1080 x 1920 pixel screen.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 10f;
        public int pixelWidth = 1080, pixelHeight = 1920;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / pixelHeight;
            return new Vector3(transform.position.x + (position.x - pixelWidth / 2f) * unitsPerPixel,
                transform.position.y + (position.y - pixelHeight / 2f) * unitsPerPixel, position.z);
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Kept in a file beside the program, so that values last from one run to the next.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/NAME.prefab beside the program: a line an object, its name, its tag and the
        /// full names of its component types; a line indented under another is its child.
        /// </summary>
        public static Object Load(string path)
        {
            List<GameObject> parents = new List<GameObject>();
            // A missing prefab throws here. Unity's Resources.Load returns null.
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
            {
                int depth = (line.Length - line.TrimStart().Length) / 2;
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                GameObject g = new GameObject(words[0], depth == 0 ? null : parents[depth - 1]) { tag = words[1] };
                foreach (string type in words.Skip(2))
                {
                    g.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).First(t => t != null));
                }
                parents.RemoveRange(depth, parents.Count - depth);
                parents.Add(g);
            }
            return parents[0];
        }
    }

    public class LocalUser
    {
        public bool authenticated;

        // Without an active platform, as on a phone, sign-in fails.
        public void Authenticate(Action<bool> callback)
        {
            authenticated = Social.Active != null;
            callback(authenticated);
        }
    }

    public interface ISocialPlatform
    {
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
    }

    public static class Social
    {
        public static ISocialPlatform Active;
        public static LocalUser localUser = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (Active == null || !localUser.authenticated)
            {
                callback(false);
                return;
            }
            Active.ReportScore(score, board, callback);
        }

        public static void ShowLeaderboardUI()
        {
            Active?.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Rendering
{
    public static class SplashScreen
    {
        /// <summary>
        /// This turns true after the first Engine.Frame. Unity waits for the real splash screen to
        /// end.
        /// </summary>
        public static bool isFinished => Engine.frames > 0;
    }
}
