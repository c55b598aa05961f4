// Stand-in for the game engine (UnityEngine): Debug (log to the console), LogType and Time (the simulated clock).
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        static readonly object s_lock = new object();
        /// <summary>
        /// This is always true here, whereas Unity gives false in a release build.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        /// <summary>Writes a line to the console and hands it to the log callbacks.</summary>
        public static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (s_lock)
            {
                string prefix = type == LogType.Log ? "[log] " : type == LogType.Warning ? "[warning] " : "[" + type.ToString().ToLowerInvariant() + "] ";
                Console.Out.WriteLine(prefix + text);
                Console.Out.Flush();
            }
            Application.RaiseLog(text, stackTrace ?? string.Empty, type);
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        /// <summary>
        /// Every overload that takes a context object ignores it here. Unity uses the context to
        /// point to that object from the console entry.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); if (EngineSettings.PrintStackTraces) Console.Out.WriteLine(exception.StackTrace); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
        /// <summary>
        /// The drawing calls and Break do nothing here. In the Unity editor they draw in the scene
        /// view or pause play mode.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void Break() { }
    }

    /// <summary>The simulated clock: advanced by EngineLoop.RunFrame.</summary>
    public static class Time
    {
        static float s_time, s_unscaledTime, s_deltaTime, s_unscaledDeltaTime;
        static int s_frameCount;
        internal static float s_levelLoadTime;

        public static float timeScale { get; set; } = 1f;
        public static float time { get { return s_time; } }
        public static float deltaTime { get { return s_deltaTime; } }
        public static float unscaledTime { get { return s_unscaledTime; } }
        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }
        /// <summary>
        /// This equals deltaTime here, while Unity gives a smoothed value.
        /// </summary>
        public static float smoothDeltaTime { get { return s_deltaTime; } }
        public static float realtimeSinceStartup { get { return s_unscaledTime; } }
        public static float timeSinceLevelLoad { get { return s_time - s_levelLoadTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get { return s_time; } }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get { return s_frameCount; } }
        public static int renderedFrameCount { get { return s_frameCount; } }

        // The application is away (paused): real time passes, no frame runs.
        internal static void Sleep(float seconds) { s_unscaledTime += seconds; }

        /// <summary>
        /// Unlike Unity, this stub does not cap dt at maximumDeltaTime before using it to set
        /// deltaTime.
        /// </summary>
        internal static void Advance(float dt)
        {
            s_frameCount++;
            s_unscaledDeltaTime = dt;
            s_unscaledTime += dt;
            s_deltaTime = dt * timeScale;
            s_time += s_deltaTime;
        }
    }

    /// <summary>Settings of the stand-in engine that the player sets.</summary>
    public static class EngineSettings
    {
        /// <summary>Print the stack trace of every exception caught in a script.</summary>
        public static bool PrintStackTraces = Environment.GetEnvironmentVariable("TCG_STACKTRACES") == "1";
    }
}
