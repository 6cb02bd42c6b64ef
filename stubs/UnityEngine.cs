// A plain stand-in for the parts of the Unity engine that the game's scripts call. Unity does not
// run here and is not rebuilt: StandIn.Engine below does the engine's own work (scenes, a frame loop
// in simulated time, messages, triggers, input) just far enough for the scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public override string ToString() => name;
        // Tests false once null or destroyed, as `if (myButton)` relies on.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Destroys at once: the object leaves Engine.objects, children first, or the component
        /// leaves its GameObject's list before this call returns. Unity instead delays destruction
        /// until after the current frame's Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go)
                Engine.DestroyObject(go);
            else if (o is Component c && c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag, so no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Only creates and attaches the component. Unity calls Awake and OnEnable inside
        /// AddComponent on an active object, while Engine sends no Awake, and a MonoBehaviour's
        /// first message is Start at the next Engine.Frame that finds it live.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string methodName, float time) => Engine.Later(this, methodName, null, time);
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public void StartCoroutine(string methodName) => Engine.Message(this, methodName);
    }

    public class Transform : Component
    {
        // position and localPosition are one value here; parent is used for activation only.
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Transform parent;
        public Vector3 localPosition { get => position; set => position = value; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A fixed 1.5, where Unity works the aspect out from the viewport's width over its height.
        /// </summary>
        public float aspect = 1.5f;
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
        // The stand-in's own mapping, 100 screen pixels to a world unit; Engine.Drag inverts it.
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x / 100, p.y / 100, p.z);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Animator : Behaviour { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Does nothing, where Unity plays the clip once. Also unlike Unity, isPlaying set by Play
        /// stays true until Stop instead of ending with the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class Time
    {
        /// <summary>
        /// Always 1/30 s, the length of every Engine.Frame, where Unity gives the measured time of
        /// the last frame.
        /// </summary>
        public static float deltaTime => Engine.dt;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.pending = name;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept only in memory for the run and Engine.Reset clears them, whereas Unity
        /// saves PlayerPrefs between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        /// <summary>
        /// Returns nothing instead of an AsyncOperation and only records the name. Engine.Frame
        /// then builds the whole scene at the end of the current frame, after every Update and
        /// timer.
        /// </summary>
        public static void LoadSceneAsync(string name, LoadSceneMode mode) => Engine.pending = name;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace StandIn
{
    /// <summary>
    /// The engine's own work, driven by the host and the tests: scene layouts registered by name,
    /// frames of simulated time, messages found by name, trigger contacts, taps, drags and keys.
    /// </summary>
    public static class Engine
    {
        public const float dt = 1f / 30;
        public static double time;
        public static bool quit;
        public static string scene;
        internal static string pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<Timer> timers = new List<Timer>();
        static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
        static int frame;

        // An Invoke (method) or a coroutine (routine) waiting for its time.
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public int frame;
        }

        public static void Register(string name, Action layout) => layouts[name] = layout;

        // A fresh run: no keys held, no quit, nothing stored in PlayerPrefs.
        public static void Reset()
        {
            PlayerPrefs.ints.Clear();
            held.Clear();
            quit = false;
            pending = null;
        }

        /// <summary>Destroys every object of the scene and builds the layout registered as name.</summary>
        public static void Load(string name)
        {
            if (!layouts.TryGetValue(name, out var layout))
            {
                Debug.LogError("Scene '" + name + "' is not in the build");
                return;
            }
            foreach (var o in objects.ToArray())
                DestroyObject(o);
            timers.Clear();
            contacts.Clear();
            scene = name;
            layout();
        }

        public static GameObject Named(string name) => GameObject.Find(name) ?? objects.FirstOrDefault(o => o.name == name);

        internal static void DestroyObject(GameObject go)
        {
            foreach (var child in objects.Where(o => o.transform.parent == go.transform).ToArray())
                DestroyObject(child);
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
        }

        public static void Frame()
        {
            frame++;
            time += dt;
            Triggers();
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours)
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Message(b, "Start");
                }
            foreach (var b in behaviours)
                if (b.started && Live(b))
                    Message(b, "Update");
            foreach (var t in timers.ToArray())
            {
                if (!t.owner || !t.owner.gameObject.activeInHierarchy)
                    timers.Remove(t);
                else if (t.frame < frame && time + 1e-6 >= t.due)
                {
                    timers.Remove(t);
                    if (t.routine == null)
                        Message(t.owner, t.method);
                    else
                        Step(t.owner, t.routine);
                }
            }
            down.Clear();
            if (pending != null)
            {
                string next = pending;
                pending = null;
                Load(next);
            }
        }

        public static void Run(float seconds)
        {
            for (double end = time + seconds - 1e-6; time < end;)
                Frame();
        }

        static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Later(MonoBehaviour owner, string method, IEnumerator routine, double delay) =>
            timers.Add(new Timer { owner = owner, method = method, routine = routine, due = time + delay, frame = frame });

        // Runs a coroutine up to its next yield; WaitForSeconds waits its seconds, any other yield a frame.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    Later(owner, null, routine, (routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>Calls the method of that name, public or private, as Unity sends a message.</summary>
        public static void Message(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null)
                return;
            try
            {
                if (method.Invoke(b, args) is IEnumerator routine)
                    Step(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        public static void Send(GameObject go, string name, params object[] args)
        {
            if (go.activeInHierarchy)
                foreach (var b in go.GetComponents<MonoBehaviour>())
                    if (b)
                        Message(b, name, args);
        }

        static bool Valid(BoxCollider c) => c && c.enabled && c.gameObject.activeInHierarchy;

        static bool Near(BoxCollider a, BoxCollider b, Func<Vector3, float> axis)
        {
            float Mid(BoxCollider c) => axis(c.transform.position) + axis(c.center) * axis(c.transform.localScale);
            float Half(BoxCollider c) => Math.Abs(axis(c.size) * axis(c.transform.localScale)) / 2;
            return Math.Abs(Mid(a) - Mid(b)) < Half(a) + Half(b);
        }

        /// <summary>
        /// Any two enabled box colliders on active objects touch when they overlap in x and y,
        /// whatever their z. Unity would also need one of them to be a trigger and a Rigidbody to
        /// be present.
        /// </summary>
        static void Triggers()
        {
            var live = objects.SelectMany(o => o.GetComponents<BoxCollider>()).Where(Valid).ToArray();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                    if (Near(live[i], live[j], v => v.x) && Near(live[i], live[j], v => v.y))
                        now.Add((live[i], live[j]));
            foreach (var (a, b) in now.Except(contacts).Concat(contacts.Except(now)).ToArray())
                if (Valid(a) && Valid(b))
                {
                    string message = now.Contains((a, b)) ? "OnTriggerEnter" : "OnTriggerExit";
                    Send(a.gameObject, message, b);
                    if (Valid(a) && Valid(b))
                        Send(b.gameObject, message, a);
                }
            contacts = now;
        }

        /// <summary>A tap: runs the listeners only on an active, enabled, interactable button.</summary>
        public static bool Click(GameObject go)
        {
            var button = go.GetComponent<Button>();
            bool works = button && button.enabled && button.interactable && go.activeInHierarchy;
            if (works)
                button.onClick.Invoke();
            Frame();
            return works;
        }

        public static void Key(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
            Frame();
            held.Remove(key);
        }

        /// <summary>
        /// Presses on go, moves the pointer in steps of 0.1 world units (a frame each) to (x, y), then
        /// releases. Only an active object with an enabled collider gets mouse messages.
        /// </summary>
        public static bool Drag(GameObject go, float x, float y)
        {
            var collider = go.GetComponent<BoxCollider>();
            if (!go.activeInHierarchy || !collider || !collider.enabled)
                return false;
            Vector3 from = go.transform.position;
            Send(go, "OnMouseDown");
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(x - from.x), Math.Abs(y - from.y)) / 0.1));
            for (int i = 1; i <= steps; i++)
            {
                Input.mousePosition = new Vector3((from.x + (x - from.x) * i / steps) * 100, (from.y + (y - from.y) * i / steps) * 100, 0);
                Send(go, "OnMouseDrag");
                Frame();
            }
            Send(go, "OnMouseUp");
            return true;
        }
    }
}
