// Stand-in for Unity (which cannot run here): levels, resources, saved preferences, input, time and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static int targetFrameRate;

        // The level is built at the end of the frame.
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void LoadLevel(string name) => Engine.pendingLevel = Engine.sceneNames.IndexOf(name);
    }

    public static class Resources
    {
        // A path with no asset gives a blank placeholder prefab (missing art).
        public static Object Load(string path)
        {
            if (!Engine.assets.TryGetValue(path, out var asset))
            {
                // Unity returns null for a path with no asset; here the GameObject constructor
                // also adds the placeholder to the scene, so GameObject.Find can see it.
                asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                Engine.AddAsset(path, asset);
            }
            return asset;
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance) =>
            Engine.assets.Where(a => a.Key.StartsWith(path + "/") && systemTypeInstance.IsInstanceOfType(a.Value)).Select(a => a.Value).ToArray();
    }

    // Kept in PlayerPrefs.txt in the working folder, written at each change.
    public static class PlayerPrefs
    {
        private const string file = "PlayerPrefs.txt";
        private static Dictionary<string, string> prefs;

        private static Dictionary<string, string> Prefs =>
            prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        public static int GetInt(string key) => Prefs.TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;

        public static float GetFloat(string key) => Prefs.TryGetValue(key, out var value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        private static void Set(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        private static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size, unlike Unity, which reports the real screen.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Always a 60th of timeScale, unlike Unity, which gives the time the last frame took.
        /// </summary>
        public static float deltaTime => timeScale / 60;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // What the host set for this frame.
    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly List<KeyCode> keys = new List<KeyCode>();
        internal static readonly List<string> buttons = new List<string>();

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }
}
