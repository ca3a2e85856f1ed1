// Stand-in for the Unity engine: the frame loop, scenes, time, input, screen and application.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's controls, for the program that plays the part of Unity's player.
    public static class Engine
    {
        const float FrameStep = 0.02f;
        public static readonly List<GameObject> Scene = new List<GameObject>();
        public static bool Quit;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static string levelToLoad;

        public static void Register(string name, Action build) { scenes[name] = build; }

        public static void Load(string name)
        {
            Scene.Clear();
            started.Clear();
            GUI.drawn.Clear();
            scenes[name]();
        }

        // Keeps a GameObject and its children out of the scene, as a prefab.
        public static GameObject Prefab(GameObject go)
        {
            Scene.Remove(go);
            foreach (Transform child in go.transform.children)
                Prefab(child.gameObject);
            return go;
        }

        public static void Frame()
        {
            // deltaTime is a fixed 0.02 seconds times timeScale in this stub, unlike Unity, where
            // it is the real duration of the last frame, scaled.
            Time.deltaTime = FrameStep * Time.timeScale;
            List<MonoBehaviour> scripts = Scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in scripts.Where(started.Add).ToList())
                Call(b, "Start");
            foreach (MonoBehaviour b in scripts.Where(b => b.enabled))
                Call(b, "Update");
            GUI.Begin();
            foreach (MonoBehaviour b in scripts.Where(b => b.enabled))
                Call(b, "OnGUI");
            GUI.clicked = false;
            Input.down.Clear();
            if (levelToLoad != null)
                Load(levelToLoad);
            levelToLoad = null;
        }

        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, null);
        }

        public static void Press(KeyCode key) { Input.down.Add(key); }
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        public static void Hold(int button, bool held) { Input.buttons[button] = held; }
        public static void Click(float x, float y) { GUI.clicked = true; GUI.clickX = x; GUI.clickY = y; }
        public static IReadOnlyList<string> Drawn { get { return GUI.drawn; } }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static System.Random r = new System.Random();
        public static int seed { set { r = new System.Random(value); } }
        public static int Range(int min, int max) { return r.Next(min, max); }
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
        public static bool fullScreen, showCursor = true, lockCursor;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
        public static void Quit() { Engine.Quit = true; }
    }

    /// <summary>
    /// Only these four keys exist in this stub; Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { Escape, F3, O, L }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly bool[] buttons = new bool[3];

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// An axis never set gives 0 in this stub, unlike Unity, which throws an ArgumentException
        /// for an axis not set up in its input settings.
        /// </summary>
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
        public static bool GetMouseButton(int button) { return buttons[button]; }
    }
}
