// Stand-in for the game engine (UnityEngine): Application (paths, platform, scene loads, log callbacks) and PlayerPrefs (kept in a file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Mimics the engine's Application and PlayerPrefs, with paths rooted at DataRoot or
    /// TCG_PERSISTENT, fixed player-state flags, scene loads handed to EngineLoop, and preferences
    /// kept in a text file.
    /// </summary>
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, Unknown = 42 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static LogCallback s_logHandler;
        internal static string s_loadedLevelName = string.Empty;
        internal static int s_loadedLevel;
        static readonly List<string> s_levels = new List<string>();

        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback h = s_logHandler;
            if (h != null) { try { h(condition, stackTrace, type); } catch { } }
            LogCallback e = logMessageReceived;
            if (e != null) { try { e(condition, stackTrace, type); } catch { } }
        }

        [Obsolete] public static void RegisterLogCallback(LogCallback handler) { s_logHandler = handler; }
        [Obsolete] public static void RegisterLogCallbackThreaded(LogCallback handler) { s_logHandler = handler; }

        /// <summary>Root folder of the running program's files (settable by the player; default: the program's folder).</summary>
        public static string DataRoot { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');

        static string Under(string sub)
        {
            string p = Path.Combine(DataRoot, sub);
            Directory.CreateDirectory(p);
            return p;
        }

        public static string dataPath { get { return Under("Data"); } }
        /// <summary>Folder of saved files (PlayerPrefs, downloads): env TCG_PERSISTENT, else Data/persistent under DataRoot.</summary>
        public static string persistentDataPath
        {
            // Unlike Unity's per-user platform folder, this uses TCG_PERSISTENT or else
            // Data/persistent under DataRoot, creating the folder on each read.
            get
            {
                string p = Environment.GetEnvironmentVariable("TCG_PERSISTENT");
                if (!string.IsNullOrEmpty(p)) { Directory.CreateDirectory(p); return p.TrimEnd('/', '\\'); }
                return Under(Path.Combine("Data", "persistent"));
            }
        }
        public static string streamingAssetsPath { get { return Under(Path.Combine("Data", "StreamingAssets")); } }
        public static string temporaryCachePath { get { return Under(Path.Combine("Data", "cache")); } }

        /// <summary>
        /// Settable and defaulting to LinuxPlayer, whereas Unity reports the real platform
        /// read-only; the flags below it are fixed values, not live state.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool isFocused { get { return true; } }
        public static bool runInBackground { get; set; } = true;
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0.0";
        public static string unityVersion { get { return "standin"; } }
        public static string productName { get; set; } = "TCG";
        public static string companyName { get; set; } = string.Empty;
        public static string identifier { get; set; } = string.Empty;
        public static string bundleIdentifier { get { return identifier; } }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool isLoadingLevel { get; internal set; }

        public static string loadedLevelName { get { return s_loadedLevelName; } }
        public static int loadedLevel { get { return s_loadedLevel; } }
        public static int levelCount { get { return s_levels.Count; } }

        internal static int LevelIndex(string name)
        {
            int i = s_levels.IndexOf(name);
            if (i < 0) { s_levels.Add(name); i = s_levels.Count - 1; }
            return i;
        }

        /// <summary>Loads a scene at the end of the frame: the objects not kept by DontDestroyOnLoad are cleared.</summary>
        public static void LoadLevel(string name) { EngineLoop.RequestLoadScene(name); }
        /// <summary>
        /// An index past the names seen so far is turned into its digits and used as the scene
        /// name, where Unity reports an error instead.
        /// </summary>
        public static void LoadLevel(int index) { LoadLevel(index < s_levels.Count ? s_levels[index] : index.ToString()); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineLoop.RequestLoadScene(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(index < s_levels.Count ? s_levels[index] : index.ToString()); }
        /// <summary>
        /// Does nothing, and the async form below hands back an already completed operation,
        /// whereas Unity adds the scene to the ones already open.
        /// </summary>
        public static void LoadLevelAdditive(string name) { }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { AsyncOperation op = new AsyncOperation(); op.Complete(); return op; }

        /// <summary>Set when Quit was called; the player stops.</summary>
        public static bool QuitRequested { get; private set; }
        /// <summary>
        /// Only sets QuitRequested and logs; the calls below just log or do nothing, and superSize
        /// is ignored.
        /// </summary>
        public static void Quit() { QuitRequested = true; Debug.Log("Application.Quit"); }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void CaptureScreenshot(string filename) { Debug.Log("Application.CaptureScreenshot: " + filename); }
        public static void CaptureScreenshot(string filename, int superSize) { CaptureScreenshot(filename); }
        public static void ExternalCall(string functionName, params object[] args) { }
    }

    /// <summary>Saved settings, kept in PlayerPrefs.txt under Application.persistentDataPath (one key=type:value a line).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;
        static readonly object s_lock = new object();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, string>();
                string f = FilePath;
                if (File.Exists(f))
                    foreach (string line in File.ReadAllLines(f, Encoding.UTF8))
                    {
                        int eq = line.IndexOf('=');
                        if (eq <= 0) continue;
                        s_values[Unescape(line.Substring(0, eq))] = Unescape(line.Substring(eq + 1));
                    }
                return s_values;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each change, including DeleteKey and DeleteAll, rewrites the whole file, whereas Unity
        /// writes preferences to disk on Save or quit.
        /// </summary>
        static void Set(string key, string typed) { lock (s_lock) { Values[key] = typed; Save(); } }
        static string Get(string key, char type)
        {
            lock (s_lock)
            {
                string v;
                if (!Values.TryGetValue(key, out v) || v.Length < 2 || v[0] != type) return null;
                return v.Substring(2);
            }
        }

        public static void SetString(string key, string value) { Set(key, "s:" + (value ?? string.Empty)); }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i'); int r;
            return v != null && int.TryParse(v, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }
        public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, 'f'); float r;
            return v != null && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out r) ? r : defaultValue;
        }
        public static bool HasKey(string key) { lock (s_lock) return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_lock) { if (Values.Remove(key)) Save(); } }
        public static void DeleteAll() { lock (s_lock) { Values.Clear(); Save(); } }
        public static void Save()
        {
            lock (s_lock)
            {
                if (s_values == null) return;
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> kv in s_values) sb.Append(Escape(kv.Key)).Append('=').Append(Escape(kv.Value)).Append('\n');
                File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
            }
        }
    }
}
