// A stand-in for the Unity engine: time, input, saved settings, screen, cursor, sound volume,
// the application and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;
    }

    public enum KeyCode { None, Escape, Space, Mouse0, Alpha1, Alpha2, L, N, U }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static float mouseX, mouseY;

        internal static void Reset() { held.Clear(); mouseX = mouseY = 0; }
        /// <summary>Host: holds or lets go a key ("w", "space", "escape", "mouse0"...).</summary>
        public static void SetKey(string key, bool down) { if (down) held.Add(key.ToLower()); else held.Remove(key.ToLower()); }
        public static void SetMouse(float x, float y) { mouseX = x; mouseY = y; }

        public static bool GetKey(string name) => held.Contains(name.ToLower());
        public static bool GetKey(KeyCode key) => GetKey(key.ToString().StartsWith("Alpha") ? key.ToString().Substring(5) : key.ToString());
        public static bool GetButton(string name) => name == "Jump" && GetKey("space");
        /// <summary>
        /// Keys map straight to -1, 0 or 1 with no smoothing, and a name not listed gives 0. Unity
        /// eases keyboard axes over several frames and raises an error for an axis that is not set
        /// up.
        /// </summary>
        public static float GetAxis(string name) => name switch
        {
            "Horizontal" => (GetKey("d") ? 1 : 0) - (GetKey("a") ? 1 : 0),
            "Vertical" => (GetKey("w") ? 1 : 0) - (GetKey("s") ? 1 : 0),
            "Mouse X" => mouseX,
            "Mouse Y" => mouseY,
            _ => 0f
        };
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static string file;

        /// <summary>Host: keep the settings in this file, so that they outlive a restart.</summary>
        public static void UseFile(string path)
        {
            file = path; ints.Clear();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
                    ints[line[0]] = int.Parse(line[1]);
        }
        internal static void UseMemory() { file = null; ints.Clear(); }
        static void Save() { if (file != null) File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value)); }

        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        /// <summary>
        /// When a file is in use, every set is written to it at once. Unity keeps changes in memory
        /// until PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { ints[key] = value; Save(); }
        public static void DeleteAll() { ints.Clear(); Save(); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; private set; } = true;
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
        public static Texture2D texture { get; private set; }
        public static Vector2 hotspot { get; private set; }
        public static void SetCursor(Texture2D tex, Vector2 hot, CursorMode mode) { texture = tex; hotspot = hot; }
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString());
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// With no clip to run, isPlaying stays true until Stop. In Unity a non-looping source
        /// stops playing on its own when its clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
