// Stand-in for the Unity engine's static services: Time, Input, Screen, Random, Debug,
// Application and Resources.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Each frame advances time by this fixed 0.02 s, whereas Unity's deltaTime is the measured
        /// frame time.
        /// </summary>
        public static float deltaTime => Engine.deltaTime;
        public static float time => Engine.time;
    }

    public enum KeyCode
    {
        A = 97,
        E = 101,
        K = 107,
        R = 114,
    }

    /// <summary>Fed by the player frame by frame through Engine.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
        /// <summary>
        /// Only button 0 can read as pressed; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    /// <summary>1920 x 1080 unless set.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>max left out.</summary>
        public static int Range(int min, int max) => min < max ? generator.Next(min, max) : min;

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public enum LogType
    {
        Error,
        Log,
        Exception,
    }

    public static class Debug
    {
        public static void Log(object message) => Write(Convert.ToString(message), string.Empty, LogType.Log);
        public static void LogError(object message) => Write(Convert.ToString(message), Environment.StackTrace, LogType.Error);
        public static void LogException(Exception e) => Write(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);

        private static void Write(string message, string stackTrace, LogType type)
        {
            Console.Error.WriteLine(type == LogType.Log ? message : type + ": " + message + "\n" + stackTrace);
            Application.Raise(message, stackTrace, type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Hears every log line and exception.</summary>
        public static event LogCallback logMessageReceived;

        internal static void Raise(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);

        public static void Quit() => Engine.quitting = true;
    }

    public static class Resources
    {
        /// <summary>A Sprite named after the file when Resources/PATH.png lies beside the build, else null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = path == null ? null : Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (typeof(T) != typeof(Sprite) || !File.Exists(file))
            {
                return null;
            }
            // The sprite is a blank 100 by 100 whatever the file holds, and types other than
            // Sprite give null; Unity loads the real asset.
            Sprite sprite = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), Vector2.zero);
            sprite.name = Path.GetFileName(path);
            return sprite as T;
        }
    }
}
