// Stand-in for the Unity engine (UnityEngine): the host's side (Player), which runs the frames, builds
// the scenes and feeds the input, with Time, Application, PlayerPrefs, Input, Screen and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        internal static string pendingLevel;
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly List<KeyCode> keysUp = new List<KeyCode>();
        public static bool quit;
        const float frameTime = 0.02f;

        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static void Prefab(GameObject asset)
        {
            objects.Remove(asset);
            foreach (Transform child in asset.transform.children)
                Prefab(child.gameObject);
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray())
                Remove(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy)
                        yield return mb;
        }

        static void Each(Func<MonoBehaviour, bool> due, string method)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (due(mb)) mb.Call(method, null);
        }

        public static void Frame()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Each(mb => !mb.awake && (mb.awake = true), "Awake");
            Each(mb => mb.enabled && mb.awake && !mb.started && (mb.started = true), "Start");
            // FixedUpdate and the physics step run exactly once a frame, and not at all at time
            // scale 0, while Unity runs them once for each fixed step that fits the elapsed time.
            if (Time.timeScale > 0)
            {
                Each(mb => mb.enabled && mb.started, "FixedUpdate");
                Physics2D.Step();
            }
            Each(mb => mb.enabled && mb.started, "Update");
            foreach (var invoke in invokes.ToArray())
                if (Time.timeScale > 0 && invoke.time <= Time.time)
                {
                    invokes.Remove(invoke);
                    if (!invoke.behaviour.destroyed) invoke.behaviour.Call(invoke.method, null);
                }
            touches.Clear();
            keysUp.Clear();
            if (pendingLevel != null) Load();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frameTime); i++) Frame();
        }

        static void Load()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) Remove(go);
            Application.loadedLevelName = level;
            scenes[level]();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            invokes.Clear();
            scenes.Clear();
            prefs.Clear();
            touches.Clear();
            keysUp.Clear();
            Physics2D.contacts.Clear();
            pendingLevel = Application.loadedLevelName = null;
            quit = false;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Application
    {
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            if (Player.scenes.ContainsKey(name)) Player.pendingLevel = name;
            else Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
        }

        /// <summary>
        /// Only sets Player.quit, which Frame never reads; Unity closes the application.
        /// </summary>
        public static void Quit() => Player.quit = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory for this run only; Unity keeps PlayerPrefs on disk between runs.
        /// </summary>
        public static void SetInt(string key, int value) => Player.prefs[key] = value;
        public static int GetInt(string key) => Player.prefs.TryGetValue(key, out int value) ? value : 0;
        public static bool HasKey(string key) => Player.prefs.ContainsKey(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing; Unity shows these lines in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public int tapCount;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount => Player.touches.Count;
        public static Touch GetTouch(int index) => Player.touches[index];
        public static bool GetKeyUp(KeyCode key) => Player.keysUp.Contains(key);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
        /// <summary>
        /// A fixed 1280 by 720 whatever the device; Unity reports the real screen.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }
}
