// Stand-in for the Unity engine's settings and services that the game's scripts call: saved values,
// the device's memory, quality, sound, logging and opening pages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>This machine's memory in MB; there is no graphics card, so its memory is 0. A test may set both.</summary>
    public static class SystemInfo
    {
        public static int graphicsMemorySize { get; set; }
        public static int systemMemorySize { get; set; } = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }

    public static class Application
    {
        /// <summary>The last address opened; there is no browser here.</summary>
        public static string openedURL { get; private set; }

        public static void LoadLevel(string name) => Engine.RequestLoad(name);

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
