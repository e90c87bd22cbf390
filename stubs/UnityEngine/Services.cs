// Stand-in for the engine (UnityEngine), not the real engine: time, keys, saved settings, URLs and
// resources, with the members that the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>At 0, Update still runs with deltaTime 0, while FixedUpdate, physics and timers wait.</summary>
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get { return (float)Host.time; } }
    }

    public enum KeyCode { A, D, P, S, W, X, Z, UpArrow, DownArrow, RightArrow, LeftArrow }

    /// <summary>Keys held in this frame, fed by the host.</summary>
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }

        /// <summary>Holds these keys from the next frame on, freshly pressed.</summary>
        public static void Hold(params KeyCode[] keys)
        {
            held = new HashSet<KeyCode>(keys);
            before = new HashSet<KeyCode>();
        }

        internal static void EndFrame() { before = new HashSet<KeyCode>(held); }
    }

    /// <summary>Settings kept in a file beside the build, so that the next start of the program reads them.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (string[] pair in File.ReadAllLines(FilePath).Select(l => l.Split('=')).Where(p => p.Length == 2))
                        values[pair[0]] = int.Parse(pair[1]);
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value)
        {
            if (Values.TryGetValue(key, out int old) && old == value) return;
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }

        internal static void Reload() { values = null; }
    }

    public static class Application
    {
        /// <summary>There is no browser here: this writes the address it was asked to open.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Resources
    {
        /// <summary>One asset per file in that folder of the game's Resources folder, named after the file.</summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }
}
