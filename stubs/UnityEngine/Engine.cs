// Stand-in for the Unity engine's player loop and its static services (Application, Time,
// Input, PlayerPrefs, Debug, Random, Screen), written from the game's calls. Engine is the one
// part Unity does not have: the loop the start drives, one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of one frame.</summary>
        public const float frameLength = 0.1f;
        /// <summary>The scene builders, by scene name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Every live object, in the order it was made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Set by Application.Quit: the program ends.</summary>
        public static bool quit;

        internal static string levelToLoad;
        internal static KeyCode? keyDown;
        internal static string guiClick;
        internal static readonly List<string> guiDrawn = new List<string>();
        static readonly List<Timer> timers = new List<Timer>();
        static double now;
        static int frame;

        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double at;
            public int after;
        }

        /// <summary>Ends every object, timer and setting of a run, as a new launch has none.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) Object.Destroy(g);
            timers.Clear();
            Time.timeScale = 1f;
            GUI.enabled = true;
            quit = false;
            levelToLoad = null;
        }

        /// <summary>Replaces the scene's objects, but those kept on load, with the named scene.</summary>
        public static void Load(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded: it is not one of the game's scenes.");
                return;
            }
            foreach (GameObject g in objects.ToArray())
                if (ReferenceEquals(g.transform.parent, null) && !g.kept) Object.Destroy(g);
            Application.loadedLevelName = name;
            Console.WriteLine("load " + name);
            build();
        }

        /// <summary>One frame: Start, Update, timers, OnGUI, then a requested scene load.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = frameLength * Time.timeScale;
            now += Time.deltaTime;
            guiDrawn.Clear();
            foreach (MonoBehaviour b in Running())
                if (!b.started && Live(b)) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in Running())
                if (b.started && Live(b)) b.Call("Update");
            foreach (Timer t in timers.ToArray()) Tick(t);
            foreach (MonoBehaviour b in Running())
                if (Live(b)) b.Call("OnGUI");
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                Load(name);
            }
            PlayerPrefs.Save();
        }

        /// <summary>Presses the key for one frame.</summary>
        public static void Key(KeyCode key)
        {
            keyDown = key;
            Frame();
            keyDown = null;
        }

        /// <summary>Clicks the active UI button of that name, else, in the next frame, the GUI
        /// button of that label drawn in the last one. False when neither is there.</summary>
        public static bool Click(string name)
        {
            GameObject button = objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<UI.Button>() != null);
            if (button != null)
            {
                button.GetComponent<UI.Button>().onClick.Invoke();
                return true;
            }
            if (!guiDrawn.Contains(name)) return false;
            guiClick = name;
            Frame();
            bool clicked = guiClick == null;
            guiClick = null;
            return clicked;
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour b) { return b && b.gameObject.activeInHierarchy; }

        internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, float seconds)
        {
            timers.Add(new Timer { owner = owner, method = method, routine = routine, at = now + seconds, after = frame });
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            Schedule(owner, null, routine, wait != null ? wait.seconds : 0f);
        }

        // Timers of a destroyed script end; a coroutine also ends when its object is inactive.
        static void Tick(Timer t)
        {
            if (!t.owner || (t.routine != null && !t.owner.gameObject.activeInHierarchy))
            {
                timers.Remove(t);
                return;
            }
            if (frame <= t.after || now < t.at - 1e-4) return;
            timers.Remove(t);
            if (t.method != null) t.owner.Call(t.method);
            else Step(t.owner, t.routine);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
        public static void Quit() { Engine.quit = true; }
        // No browser here: the address is printed.
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keyDown == key; }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>Saved values, kept in a plain file in the working folder. Changes reach the
    /// file at the end of each frame and when the program ends.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;
        static bool changed;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                return values;
            }
        }

        public static int GetInt(string key)
        {
            int value;
            int.TryParse(GetString(key), out value);
            return value;
        }

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            changed = true;
        }

        public static void DeleteAll()
        {
            Values.Clear();
            changed = true;
            Save();
        }

        public static void Save()
        {
            if (!changed) return;
            changed = false;
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
