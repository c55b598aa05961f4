// Stand-in for the game engine (UnityEngine): Resources (files of the project's Resources folder; blank placeholders for prefabs and art not shipped), TextAsset, AssetBundle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? string.Empty)) { }
        public TextAsset(byte[] bytes) { m_bytes = bytes ?? new byte[0]; }
        public byte[] bytes { get { return m_bytes; } }
        public string text
        {
            get
            {
                int start = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, start, m_bytes.Length - start);
            }
        }
        public override string ToString() { return text; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        static string s_root;
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();
        static readonly string[] s_extensions = { "", ".bytes", ".txt", ".json", ".xml", ".lua", ".protodata" };

        /// <summary>The Resources folder: set by the player, else env TCG_RESOURCES, else the TCG/Resources
        /// folder found by walking up from the current directory or the program's folder.</summary>
        public static string RootPath
        {
            get
            {
                if (s_root != null) return s_root;
                string env = Environment.GetEnvironmentVariable("TCG_RESOURCES");
                if (!string.IsNullOrEmpty(env)) return s_root = env;
                foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    {
                        string c = Path.Combine(d.FullName, "TCG", "Resources");
                        if (Directory.Exists(c)) return s_root = c;
                    }
                return s_root = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
            }
            set { s_root = value; }
        }

        static string FindFile(string path)
        {
            string root = RootPath;
            foreach (string ext in s_extensions)
            {
                string f = Path.Combine(root, path + ext);
                if (File.Exists(f)) return f;
            }
            return null;
        }

        /// <summary>True if the type is an engine holder that a missing asset of that type loads as (blank).</summary>
        static bool IsBlankable(Type t)
        {
            return t != null && !t.IsAbstract && typeof(Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t)
                && t != typeof(TextAsset) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        /// <summary>
        /// A path that matches no file gives a blank placeholder here (a new GameObject for Object
        /// or GameObject, that object's component for a Component type, or a new instance for other
        /// blankable types), unlike Unity, which returns null for a missing asset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            string key = type.FullName + "|" + path;
            Object cached;
            if (s_loaded.TryGetValue(key, out cached) && cached != null) return cached;
            Object result = null;
            if (type.IsAssignableFrom(typeof(TextAsset)) || type == typeof(TextAsset))
            {
                string f = FindFile(path);
                if (f != null) result = new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileNameWithoutExtension(path) };
            }
            if (result == null)
            {
                if (type == typeof(Object) || type == typeof(GameObject))
                    result = GameObject.CreatePlaceholder(Path.GetFileName(path));
                else if (typeof(Component).IsAssignableFrom(type))
                    result = GameObject.CreatePlaceholder(Path.GetFileName(path)).GetComponent(type);
                else if (IsBlankable(type))
                {
                    result = (Object)Activator.CreateInstance(type);
                    result.name = Path.GetFileName(path);
                }
            }
            if (result != null) s_loaded[key] = result;
            return result;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        /// <summary>
        /// This stub returns only TextAssets, made from files directly in the folder and only when
        /// the type accepts a TextAsset, so any other type gives an empty array; Unity returns the
        /// folder's assets of any matching type.
        /// </summary>
        public static Object[] LoadAll(string path, Type type)
        {
            List<Object> r = new List<Object>();
            string dir = Path.Combine(RootPath, path);
            if (Directory.Exists(dir) && type.IsAssignableFrom(typeof(TextAsset)))
                foreach (string f in Directory.GetFiles(dir))
                    r.Add(new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileNameWithoutExtension(f) });
            return r.ToArray();
        }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> r = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T))) if (o is T) r.Add((T)o);
            return r.ToArray();
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        /// <summary>
        /// The load here runs at once and the request is complete on return, unlike Unity, which
        /// loads in the background and completes the request later.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest();
            r.asset = Load(path, type);
            r.Complete();
            return r;
        }

        /// <summary>
        /// The body is empty, so nothing is unloaded and the cache still holds the asset, unlike
        /// Unity, which frees it.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); op.Complete(); return op; }
    }

    /// <summary>Asset bundles: the project ships none, so a bundle made from bytes holds no assets.</summary>
    public class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();
        public Object mainAsset { get; set; }
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return new AssetBundle(); }
        public static AssetBundle LoadFromMemory(byte[] binary) { return new AssetBundle(); }
        public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? new AssetBundle() : null; }
        public bool Contains(string name) { return m_assets.ContainsKey(name); }
        public Object Load(string name) { Object o; return m_assets.TryGetValue(name, out o) ? o : null; }
        public Object Load(string name, Type type) { Object o = Load(name); return o != null && type.IsInstanceOfType(o) ? o : null; }
        public T LoadAsset<T>(string name) where T : Object { return Load(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type) { return Load(name, type); }
        public Object[] LoadAll() { return new List<Object>(m_assets.Values).ToArray(); }
        /// <summary>
        /// The body is empty, unlike Unity, which frees the bundle and, when asked, its loaded
        /// objects.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
