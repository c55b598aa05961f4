// Stand-in for the game engine (UnityEngine): Object, the base of every engine object (name, null test, Instantiate, Destroy).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_nextId = 1;
        readonly int m_instanceId = s_nextId++;
        internal bool m_destroyed;
        string m_name = string.Empty;

        public virtual string name
        {
            // Still returns the stored name after the object is destroyed, where Unity throws.
            get { return m_name; }
            set { m_name = value ?? string.Empty; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return m_instanceId; }

        public override int GetHashCode() { return m_instanceId; }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return CompareBaseObjects(this, o);
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNativeNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

        static bool CompareBaseObjects(Object a, Object b)
        {
            bool an = IsNativeNull(a), bn = IsNativeNull(b);
            if (an && bn) return true;
            if (an || bn) return false;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
        public static implicit operator bool(Object exists) { return !IsNativeNull(exists); }

        // ---- Instantiate ----
        public static Object Instantiate(Object original)
        {
            return EngineCloner.Clone(original, null, null, null, false);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return EngineCloner.Clone(original, null, position, rotation, false);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return EngineCloner.Clone(original, parent, position, rotation, false);
        }
        public static Object Instantiate(Object original, Transform parent)
        {
            return EngineCloner.Clone(original, parent, null, null, false);
        }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return EngineCloner.Clone(original, parent, null, null, instantiateInWorldSpace);
        }
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)EngineCloner.Clone(original, null, null, null, false);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)EngineCloner.Clone(original, parent, null, null, false);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)EngineCloner.Clone(original, null, position, rotation, false);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)EngineCloner.Clone(original, parent, position, rotation, false);
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNativeNull(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNativeNull(obj)) return;
            // allowDestroyingAssets is ignored here; Unity refuses to destroy an asset unless it
            // is true.
            EngineLoop.DestroyNow(obj);
        }
        public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.m_dontDestroyOnLoad = true;
        }

        // Called when the object is really destroyed (engine internal).
        internal virtual void OnEngineDestroyed() { m_destroyed = true; }

        // ---- Find objects ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject root in EngineLoop.GetRootObjects())
            {
                if (!root.activeInHierarchy) continue;
                // When type is Object, this branch collects only active GameObjects under the
                // scene roots, with no components, while Unity's call for Object also returns
                // components.
                if (type.IsAssignableFrom(typeof(GameObject)) || typeof(GameObject).IsAssignableFrom(type))
                {
                    foreach (Transform t in root.transform.GetAllInTree()) if (t.gameObject.activeInHierarchy) result.Add(t.gameObject);
                }
                else
                {
                    foreach (Component c in root.GetComponentsInChildren(type, false)) result.Add(c);
                }
            }
            return result.ToArray();
        }
    }
}
