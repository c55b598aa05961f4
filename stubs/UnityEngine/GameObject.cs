// Stand-in for the game engine (UnityEngine): GameObject, its component list, activation, lookup and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_inScene = true;
        internal bool m_dontDestroyOnLoad;
        Transform m_transform;

        public GameObject() : this("New Game Object", true) { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            m_inScene = inScene;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            if (inScene) EngineLoop.AddRoot(this);
        }

        /// <summary>True for a blank placeholder standing for a prefab or art that the project does not ship:
        /// a child looked up by name and a component asked for by type are created on first use.</summary>
        public bool IsPlaceholder { get; set; }

        /// <summary>On a placeholder, the names of the children that the prefab lacks (a lookup of one answers null).</summary>
        internal HashSet<string> Lacks;

        /// <summary>Creates a blank placeholder object (not in the scene, like a loaded prefab asset).</summary>
        public static GameObject CreatePlaceholder(string name)
        {
            GameObject go = new GameObject(name, false);
            go.IsPlaceholder = true;
            // The parts that a code walks without naming them, where the project lists them as a plain text
            // asset PrefabTree/<name> ("path Type ..." a line; "!path" a part saved hidden; "-path" a part the prefab
            // lacks; "." the prefab itself; "@x,y,z" its local position), are made at once.
            List<string[]> parts = name == null ? null : EngineCloner.Rows("PrefabTree/" + name);
            if (parts != null)
                foreach (string[] f in parts)
                {
                    if (f[0].StartsWith("-"))
                    {
                        int k = f[0].LastIndexOf('/');
                        GameObject owner = k < 0 ? go : go.transform.Find(f[0].Substring(1, k - 1)).gameObject;
                        (owner.Lacks = owner.Lacks ?? new HashSet<string>()).Add(f[0].Substring(k + 1).TrimStart('-'));
                        continue;
                    }
                    GameObject part = f[0] == "." ? go : go.transform.Find(f[0].TrimStart('!')).gameObject;
                    if (f[0].StartsWith("!")) part.SetActive(false); // a part that the prefab saves hidden
                    for (int i = 1; i < f.Length; i++)
                    {
                        string[] v = f[i].Substring(1).Split(',');
                        if (f[i][0] == '@') part.transform.localPosition = new Vector3(float.Parse(v[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(v[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(v[2], System.Globalization.CultureInfo.InvariantCulture));
                        else part.AddComponent(f[i]);
                    }
                }
            return go;
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool isStatic { get; set; }

        // Shortcut accessors of the old engine API.
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Light light { get { return GetComponent<Light>(); } }

        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (m_destroyed) return false;
                Transform t = m_transform;
                while (t != null)
                {
                    if (!t.m_gameObject.m_activeSelf) return false;
                    if (t.parent == null) return t.m_gameObject.m_inScene;
                    t = t.parent;
                }
                return false;
            }
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            EngineLoop.RefreshTree(this);
        }
        [Obsolete] public void SetActiveRecursively(bool state)
        {
            foreach (Transform t in m_transform.GetAllInTree()) t.m_gameObject.m_activeSelf = state;
            EngineLoop.RefreshTree(this);
        }

        /// <summary>
        /// A plain string comparison in this stub, so an undefined tag simply gives false. Unity
        /// reports an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        // ---- components ----
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_transform;
            Component c = EngineCloner.CreateComponent(componentType);
            if (IsPlaceholder) EngineCloner.BlankReferences(c, this);
            AttachComponent(c);
            if (IsPlaceholder) EngineCloner.PrefabFields(c);
            EngineLoop.RefreshComponent(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        /// <summary>Adds the script whose class has that name (the old engine API).</summary>
        public Component AddComponent(string className)
        {
            Type t = FindComponentType(className);
            if (t == null) { Debug.LogError("AddComponent: no script class named '" + className + "'"); return null; }
            return AddComponent(t);
        }

        static readonly Dictionary<string, Type> s_typesByName = new Dictionary<string, Type>();
        internal static Type FindComponentType(string className)
        {
            Type found;
            lock (s_typesByName)
            {
                if (s_typesByName.TryGetValue(className, out found)) return found;
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && (t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) { found = t; break; }
                    if (found != null) break;
                }
                s_typesByName[className] = found;
            }
            return found;
        }

        internal void AttachComponent(Component c)
        {
            c.m_gameObject = this;
            m_components.Add(c);
            foreach (RequireComponent req in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && !t.IsAbstract && GetComponent(t) == null) AddComponent(t);
            }
        }

        static bool CanCreate(Type t)
        {
            return t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters;
        }

        // The type a placeholder makes when asked for t: t itself, or for an abstract class its first concrete
        // subclass (nearest first, then by name).
        static readonly Dictionary<Type, Type> s_placeholderTypes = new Dictionary<Type, Type>();
        static Type PlaceholderType(Type t)
        {
            if (CanCreate(t)) return t;
            if (t == null || !t.IsAbstract || t.IsInterface || !typeof(Component).IsAssignableFrom(t)) return null;
            Type found;
            lock (s_placeholderTypes)
            {
                if (s_placeholderTypes.TryGetValue(t, out found)) return found;
                int bestDepth = int.MaxValue;
                Type[] types;
                try { types = t.Assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type c in types)
                {
                    if (c == null || !CanCreate(c) || !t.IsAssignableFrom(c)) continue;
                    int depth = 0;
                    for (Type b = c.BaseType; b != null && b != t; b = b.BaseType) depth++;
                    if (depth < bestDepth || (depth == bestDepth && string.CompareOrdinal(c.Name, found.Name) < 0)) { found = c; bestDepth = depth; }
                }
                s_placeholderTypes[t] = found;
            }
            return found;
        }

        public Component GetComponent(Type type)
        {
            if (type == null) return null;
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            // A part of a placeholder asked for a screen script that no prefab of its name carries has none.
            Type made = !IsPlaceholder ? null : PrefabScript(type, name) ?? (type.IsAbstract && typeof(TCG.ViewMediator).IsAssignableFrom(type) ? null : PlaceholderType(type));
            if (made != null) return EngineLoop.Awaken(AddComponent(made));
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        // The script a placeholder prefab carries when asked for t or a base class of it: the class named
        // after the prefab, else the class whose RES_PATH names the prefab, else the longest class name that
        // the prefab's name starts with ("TemplateLevelUpWindow" carries TemplateLevelUp).
        static readonly Dictionary<string, Type> s_prefabScripts = new Dictionary<string, Type>();
        /// <summary>A blank screen prefab (Template*) instantiated carries its screen script, as the prefab held it.</summary>
        internal void AddPrefabScript()
        {
            Type t = IsPlaceholder && name.StartsWith("Template") && !SharedPrefab(name) ? PrefabScript(typeof(MonoBehaviour), name) : null;
            // Looked up among the held components only: the placeholder lookup would wake the script before the copy is in the scene.
            if (t != null && !m_components.Exists(c => !c.m_destroyed && t.IsInstanceOfType(c))) AddComponent(t);
        }

        // A prefab that the path constants of more than one of its scripts name (TemplateProduct and
        // TemplateProductDiamond both make their tiles of TemplateProduct) carries none: each adds its own.
        static readonly Dictionary<string, bool> s_sharedPrefabs = new Dictionary<string, bool>();
        static bool SharedPrefab(string prefab)
        {
            while (prefab.EndsWith("(Clone)")) prefab = prefab.Substring(0, prefab.Length - 7);
            lock (s_sharedPrefabs)
            {
                bool shared;
                if (s_sharedPrefabs.TryGetValue(prefab, out shared)) return shared;
                HashSet<Type> users = new HashSet<Type>();
                Type[] types;
                try { types = typeof(TCG.ViewMediator).Assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type c in types)
                {
                    if (c == null || !typeof(MonoBehaviour).IsAssignableFrom(c) || !c.Name.StartsWith(prefab)) continue;
                    foreach (FieldInfo f in c.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
                        if (f.IsLiteral && f.FieldType == typeof(string) && ((string)f.GetRawConstantValue()).EndsWith("/" + prefab)) users.Add(c);
                }
                return s_sharedPrefabs[prefab] = users.Count > 1;
            }
        }

        static Type PrefabScript(Type t, string objName)
        {
            string prefab = objName ?? string.Empty;
            while (prefab.EndsWith("(Clone)")) prefab = prefab.Substring(0, prefab.Length - 7);
            if (t == null || prefab.Length == 0 || !typeof(Component).IsAssignableFrom(t)) return null;
            Type found;
            lock (s_prefabScripts)
            {
                if (s_prefabScripts.TryGetValue(t.FullName + "|" + prefab, out found)) return found;
                Type byPath = null, byPrefix = null;
                Type[] types;
                try { types = t.Assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type c in types)
                {
                    if (c == null || !CanCreate(c) || !t.IsAssignableFrom(c)) continue;
                    if (c.Name == prefab) { found = c; break; }
                    FieldInfo res = c.GetField("RES_PATH", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly);
                    string path = res != null && res.IsLiteral ? res.GetRawConstantValue() as string : null;
                    if (path != null && path.EndsWith("/" + prefab)) byPath = c;
                    if (prefab.StartsWith(c.Name) && c.Name.StartsWith("Template") && (byPrefix == null || c.Name.Length > byPrefix.Name.Length)) byPrefix = c;
                }
                found = found ?? byPath ?? byPrefix;
                s_prefabScripts[t.FullName + "|" + prefab] = found;
            }
            return found;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && c.GetType().Name == type) return c;
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> r = new List<Component>();
            foreach (Component c in m_components) if (!c.m_destroyed && type.IsInstanceOfType(c)) r.Add(c);
            return r.ToArray();
        }
        public T[] GetComponents<T>() { return ToArray<T>(GetComponents(typeof(T))); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in m_transform.GetAllInTree())
            {
                if (!includeInactive && !t.m_gameObject.activeInHierarchy && t.m_gameObject.m_inScene) continue;
                foreach (Component c in t.m_gameObject.m_components)
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            }
            // Where Unity would return null, a placeholder here adds the component to the object
            // itself. Awake only comes through AddComponent's refresh, which wakes the component
            // only if the object is active in the scene.
            if (IsPlaceholder && PlaceholderType(type) != null) return AddComponent(PlaceholderType(type));
            return null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> r = new List<Component>();
            foreach (Transform t in m_transform.GetAllInTree())
            {
                if (!includeInactive && !t.m_gameObject.activeInHierarchy && t.m_gameObject.m_inScene) continue;
                foreach (Component c in t.m_gameObject.m_components)
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) r.Add(c);
            }
            return r.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return ToArray<T>(GetComponentsInChildren(typeof(T), false)); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return ToArray<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public void GetComponentsInChildren<T>(List<T> result) { GetComponentsInChildren<T>(false, result); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_transform; t != null; t = t.parent)
                foreach (Component c in t.m_gameObject.m_components)
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            // A part of a placeholder asked for a component above it that none holds: its parent part holds it
            // (a scroll view above its grid), as the prefab would have held it.
            if (!IsPlaceholder || PlaceholderType(type) == null) return null;
            GameObject holder = m_transform.parent != null && m_transform.parent.m_gameObject.IsPlaceholder ? m_transform.parent.m_gameObject : this;
            // Where Unity returns null, a placeholder here adds the component and wakes it. The
            // component goes to the parent when the parent is also a placeholder, else to the
            // object itself.
            return EngineLoop.Awaken(holder.AddComponent(PlaceholderType(type)));
        }
        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component[] GetComponentsInParent(Type type, bool includeInactive = false)
        {
            List<Component> r = new List<Component>();
            for (Transform t = m_transform; t != null; t = t.parent)
            {
                if (!includeInactive && !t.m_gameObject.activeInHierarchy && t.m_gameObject.m_inScene) continue;
                foreach (Component c in t.m_gameObject.m_components)
                    if (!c.m_destroyed && type.IsInstanceOfType(c)) r.Add(c);
            }
            return r.ToArray();
        }
        public T[] GetComponentsInParent<T>() { return ToArray<T>(GetComponentsInParent(typeof(T), false)); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return ToArray<T>(GetComponentsInParent(typeof(T), includeInactive)); }

        internal static T[] ToArray<T>(Component[] cs)
        {
            T[] r = new T[cs.Length];
            for (int i = 0; i < cs.Length; i++) r[i] = (T)(object)cs[i];
            return r;
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = EngineLoop.SendMessageTo(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            for (Transform t = m_transform; t != null; t = t.parent)
                received |= EngineLoop.SendMessageTo(t.m_gameObject, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver! (" + name + ")");
        }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = false;
            foreach (Transform t in m_transform.GetAllInTree())
                received |= EngineLoop.SendMessageTo(t.m_gameObject, methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
        }

        // ---- scene lookup ----
        /// <summary>Finds an active object by name, or by path "a/b/c" ("/a/b" starts at a root).</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool fromRoot = name.StartsWith("/");
            string path = fromRoot ? name.Substring(1) : name;
            string[] parts = path.Split('/');
            foreach (GameObject root in EngineLoop.GetRootObjects())
            {
                if (!root.activeInHierarchy) continue;
                if (fromRoot)
                {
                    if (root.name != parts[0]) continue;
                    GameObject found = Descend(root.transform, parts, 1);
                    if (found != null) return found;
                    continue;
                }
                foreach (Transform t in root.transform.GetAllInTree())
                {
                    if (!t.m_gameObject.activeInHierarchy || t.name != parts[0]) continue;
                    GameObject found = Descend(t, parts, 1);
                    if (found != null) return found;
                }
            }
            return null;
        }
        static GameObject Descend(Transform t, string[] parts, int index)
        {
            if (index == parts.Length) return t.m_gameObject;
            bool named = false;
            foreach (Transform c in t.m_children)
                if (c.name == parts[index] && !c.m_destroyed)
                {
                    named = true;
                    if (!c.m_gameObject.activeInHierarchy) continue;
                    GameObject g = Descend(c, parts, index + 1);
                    if (g != null) return g;
                }
            // A blank prefab holds the child that the path names.
            if (!named && t.m_gameObject.IsPlaceholder) return Descend(t.Find(parts[index]), parts, index + 1);
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> r = new List<GameObject>();
            foreach (GameObject root in EngineLoop.GetRootObjects())
                foreach (Transform t in root.transform.GetAllInTree())
                    if (t.m_gameObject.activeInHierarchy && t.m_gameObject.tag == tag) r.Add(t.m_gameObject);
            return r.ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Adds only a MeshFilter and a MeshRenderer, with no mesh assigned and no collider. A
            // Unity primitive also gets its shape's mesh and a collider.
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<MeshRenderer>();
            return go;
        }

        internal override void OnEngineDestroyed() { base.OnEngineDestroyed(); }
    }
}
