// Stand-in for the Unity engine (not the engine itself): the scene, the frame loop that calls the
// scripts' messages, time, preferences, the log and the device state that the host sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the player does: holds the scene, runs its frames and loads the scenes the host builds.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static IReadOnlyList<GameObject> Objects => objects;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly SortedDictionary<string, object> Prefs = new SortedDictionary<string, object>();
        public static string SceneName { get; private set; }
        internal static string pendingLevel;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>A new run of the player: no scene, no preferences, the device at rest.</summary>
        public static void Reset()
        {
            objects.Clear();
            Prefs.Clear();
            Physics.overlaps.Clear();
            SceneName = pendingLevel = null;
            Time.timeScale = 1;
            Time.deltaTime = Time.timeSinceLevelLoad = 0;
            Random.InitState(Environment.TickCount);
            Input.touches = new Touch[0];
            Input.gyro = new Gyroscope();
            SystemInfo.supportsGyroscope = true;
            Screen.orientation = ScreenOrientation.LandscapeLeft;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            RenderSettings.skybox = null;
            GUI.typed = null;
        }

        /// <summary>Loads a scene the host builds; false when there is none of that name.</summary>
        public static bool Load(string name)
        {
            if (!Scenes.TryGetValue(name, out Action build)) return false;
            foreach (GameObject o in objects.ToArray()) o.Remove();
            Physics.overlaps.Clear();
            SceneName = name;
            Time.timeSinceLevelLoad = 0;
            build();
            return true;
        }

        /// <summary>Takes a prefab out of the scene: it waits there until it is instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        /// <summary>One frame of 1/60 s; returns the scene that Application.LoadLevel asked for, once loaded.</summary>
        public static string Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            Time.timeSinceLevelLoad += Time.deltaTime;
            var behaviours = new List<Behaviour>();
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy) behaviours.AddRange(o.components.OfType<Behaviour>());
            foreach (Behaviour b in behaviours)
            {
                // Awake runs here on the first frame that finds the object active. Unity calls
                // Awake during the load or the instantiation itself.
                if (b is MonoBehaviour m && !m.awoken && m.gameObject.activeInHierarchy) { m.awoken = true; Call(m, "Awake"); }
                if (b is Animation a) a.Awake();
            }
            Run(behaviours, null);
            // FixedUpdate runs once per frame here, over the frame's own 1/60 s step. Unity runs
            // it on a fixed 0.02 s timestep, so zero or several times in a frame.
            Run(behaviours, "FixedUpdate");
            Physics.Step(Time.deltaTime);
            Run(behaviours, "Update");
            foreach (Animation a in behaviours.OfType<Animation>()) a.Advance(Time.deltaTime);
            Run(behaviours, "LateUpdate");
            Run(behaviours, "OnGUI");
            string level = pendingLevel;
            pendingLevel = null;
            return level != null && Load(level) ? level : null;
        }

        static void Run(List<Behaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours.OfType<MonoBehaviour>())
            {
                if (b.gameObject.destroyed || !b.gameObject.activeInHierarchy || !b.enabled || !b.gameObject.components.Contains(b)) continue;
                if (!b.started) { b.started = true; Call(b, "Start"); }
                if (message != null) Call(b, message);
            }
        }

        /// <summary>Calls a script's message by name, as Unity finds it; an exception is printed and the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo m))
                messages[key] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
    }

    public static class PlayerPrefs
    {
        public static int GetInt(string key) => Engine.Prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => Engine.Prefs[key] = value;
        public static string GetString(string key) => Engine.Prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => Engine.Prefs[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing in this stub; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public class Gyroscope
    {
        public Quaternion attitude { get; set; } = Quaternion.identity;
        public Vector3 gravity { get; set; }
        public bool enabled { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Gyroscope gyro { get; set; } = new Gyroscope();
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope { get; set; }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 in this stub; Unity reports the real screen's size in
        /// pixels.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        public static ScreenOrientation orientation { get; set; }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class GUI
    {
        internal static string typed;
        /// <summary>What the person types with the host's `type`; it waits until a text field is drawn.</summary>
        public static void Type(string text) => typed = text;

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (typed != null) { text = typed; typed = null; }
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }
}
