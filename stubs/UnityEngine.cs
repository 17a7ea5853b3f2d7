// Stand-in for the Unity engine: the members the scripts call, and the engine's own part that they
// rely on (Awake, OnEnable, Start, Update, Invoke, coroutines and messages on a frame clock). Engine
// is this stand-in's own: a host builds scenes through it, sends messages and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// True for any non-null reference here, whereas Unity also gives false for an object that
        /// has been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }

        /// <summary>
        /// Searches only the MonoBehaviours on active objects, so a Transform or a UI component is
        /// never found here, whereas Unity finds active objects of any Object type.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Behaviours().OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Set directly and never combined with the parent's, whereas in Unity position is in world
        /// space and moves with the parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, due = Time.time + time, method = methodName });
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Resume(this, (IEnumerator) Engine.Call(this, methodName, null));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>Activating runs Awake (the first time) and OnEnable on every script that becomes active with it.</summary>
        public void SetActive(bool value)
        {
            // Deactivating only clears the flag and sends no OnDisable, whereas Unity calls
            // OnDisable on each script that stops being active.
            if (active == value) return;
            active = value;
            if (!activeInHierarchy) return;
            foreach (GameObject go in Engine.objects.ToList())
                if (go.activeInHierarchy && go.IsUnder(this))
                    foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Engine.Enable(b);
        }

        bool IsUnder(GameObject root)
        {
            return this == root || (transform.parent != null && transform.parent.gameObject.IsUnder(root));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component) Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour) Engine.Enable((MonoBehaviour) c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            // Matches the bare name only, whereas Unity also accepts a slash-separated path
            // through the hierarchy.
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, whereas Unity throws.
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    }

    public struct Color { public float r, g, b, a; }

    public class Sprite : Object { }
    public class Collider : Component { }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int) v : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string) v : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        /// <summary>
        /// Only logs the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Time { public static float time; }
    public static class AudioListener { public static float volume = 1; }

    public enum KeyCode { S }

    /// <summary>No keyboard here: no key is ever pressed.</summary>
    public static class Input { public static bool GetKeyDown(KeyCode key) { return false; } }

    public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

    /// <summary>The frame clock and the scene: what the engine does between the scripts' calls.</summary>
    public static class Engine
    {
        public class Timer { public MonoBehaviour owner; public float due; public string method; public IEnumerator routine; }

        public const int FramesPerSecond = 60;
        public static List<GameObject> objects = new List<GameObject>();
        public static List<Timer> timers = new List<Timer>();
        /// <summary>Builds the named scene's objects, as loading its scene file would.</summary>
        public static Action<string> build;
        internal static string pendingScene;
        static long frame;

        public static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static MethodInfo Method(MonoBehaviour target, string method)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>Calls a script's method by name, public or private; an exception is logged and the game goes on, as in Unity.</summary>
        public static object Call(MonoBehaviour target, string method, string arg)
        {
            MethodInfo m = Method(target, method);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Select(p => arg != null && p.ParameterType.IsPrimitive ? Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)
                : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException); return null; }
        }

        /// <summary>Sends a message to every active script that has a method of that name; false when none has.</summary>
        public static bool Send(string method, string arg)
        {
            List<MonoBehaviour> receivers = Behaviours().Where(b => Method(b, method) != null).ToList();
            foreach (MonoBehaviour b in receivers) Call(b, method, arg);
            return receivers.Count > 0;
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (!b.awake) { b.awake = true; Call(b, "Awake", null); }
            Call(b, "OnEnable", null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null || !routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            timers.Add(new Timer { owner = owner, due = Time.time + (wait == null ? 0 : wait.seconds), routine = routine });
        }

        static void StartAll()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start", null); }
        }

        /// <summary>Runs the given seconds of frames: Start, Update, then the Invokes and coroutines that are due.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int) Math.Round(seconds * FramesPerSecond); n > 0; n--)
            {
                Time.time = ++frame / (float) FramesPerSecond;
                StartAll();
                foreach (MonoBehaviour b in Behaviours()) Call(b, "Update", null);
                foreach (Timer t in timers.Where(t => t.due <= Time.time).ToList())
                {
                    timers.Remove(t);
                    if (t.method != null) Call(t.owner, t.method, null); else Resume(t.owner, t.routine);
                }
                EndFrame();
            }
        }

        /// <summary>The end of a frame: a scene asked for with LoadScene replaces the current one, and its scripts start.</summary>
        public static void EndFrame()
        {
            while (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                objects.Clear();
                timers.Clear();
                Application.loadedLevelName = scene;
                build(scene);
                StartAll();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public class Button : Component { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}
