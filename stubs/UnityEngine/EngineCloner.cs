// Stand-in for the game engine (UnityEngine): what Instantiate does (deep copy of an object tree and its components, references inside the tree remapped).
#pragma warning disable SYSLIB0050
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class EngineCloner
    {
        static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

        internal static Component CreateComponent(Type t)
        {
            if (t == null || !typeof(Component).IsAssignableFrom(t)) throw new ArgumentException("AddComponent: not a component type: " + t);
            if (t.IsAbstract || t.IsInterface) throw new ArgumentException("AddComponent: cannot add abstract type " + t.Name);
            ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                try { return SerializedDefaults((Component)ctor.Invoke(null)); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
            return SerializedDefaults((Component)RuntimeHelpers.GetUninitializedObject(t));
        }

        /// <summary>The engine's serializer never leaves a serialized curve, array or list null: an unset one is empty.</summary>
        static Component SerializedDefaults(Component c)
        {
            foreach (FieldInfo f in FieldsOf(c.GetType()))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null) continue;
                Type ft = f.FieldType;
                if (ft == typeof(AnimationCurve)) f.SetValue(c, new AnimationCurve());
                else if (ft.IsArray && ft.GetArrayRank() == 1 && IsSerializedElement(ft.GetElementType())) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsSerializedElement(ft.GetGenericArguments()[0])) f.SetValue(c, Activator.CreateInstance(ft));
            }
            return c;
        }

        /// <summary>On a blank prefab, the serialized references that nothing sets: one to a prefab is a blank prefab too;
        /// a screen script's one to a widget is the prefab's part named after it ("m_Face": the part "Face"), as the
        /// prefab held it.</summary>
        internal static void BlankReferences(Component c, GameObject go)
        {
            foreach (FieldInfo f in FieldsOf(c.GetType()))
            {
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(GameObject)) f.SetValue(c, GameObject.CreatePlaceholder(f.Name));
                else if (c is TCG.ViewMediator && f.DeclaringType != typeof(TCG.ViewMediator) && typeof(global::UIWidget).IsAssignableFrom(f.FieldType))
                    f.SetValue(c, go.transform.Find(f.Name.StartsWith("m_") ? f.Name.Substring(2) : f.Name).gameObject.GetComponent(f.FieldType));
            }
        }

        /// <summary>The rows of a plain text asset that the project ships (its fields split at white space; blank lines and
        /// lines starting with '#' left out), or null where it ships none.</summary>
        internal static List<string[]> Rows(string asset)
        {
            TextAsset a = Resources.Load<TextAsset>(asset);
            if (a == null) return null;
            List<string[]> rows = new List<string[]>();
            foreach (string line in a.text.Split('\n'))
            {
                string[] f = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length > 0 && !f[0].StartsWith("#")) rows.Add(f);
            }
            return rows;
        }

        /// <summary>On a blank prefab, the entries of a script's serialized list that the project ships in plain form as the
        /// text asset PrefabFields/&lt;prefab&gt; ("Type.field member=value ..." an entry a line; a GameObject member is a
        /// path in the prefab, several split by ','), for the script on the prefab's root.</summary>
        internal static void PrefabFields(Component c)
        {
            List<string[]> rows = Array.Exists(FieldsOf(c.GetType()), EntryList) ? Rows("PrefabFields/" + c.gameObject.name.Replace("(Clone)", string.Empty)) : null;
            if (rows == null) return;
            foreach (string[] f in rows)
            {
                if (!f[0].StartsWith(c.GetType().Name + ".")) continue;
                FieldInfo list = Array.Find(FieldsOf(c.GetType()), x => x.Name == f[0].Substring(c.GetType().Name.Length + 1));
                Type et = list.FieldType.GetGenericArguments()[0];
                object item = Activator.CreateInstance(et);
                for (int i = 1; i < f.Length; i++)
                {
                    string[] kv = f[i].Split(new[] { '=' }, 2);
                    FieldInfo m = et.GetField(kv[0]);
                    if (m.FieldType == typeof(GameObject)) m.SetValue(item, c.transform.Find(kv[1]).gameObject);
                    else if (m.FieldType == typeof(GameObject[])) m.SetValue(item, Array.ConvertAll(kv[1].Split(','), p => c.transform.Find(p).gameObject));
                    else m.SetValue(item, Convert.ChangeType(kv[1], m.FieldType));
                }
                ((IList)list.GetValue(c)).Add(item);
            }
        }

        static bool EntryList(FieldInfo f)
        {
            Type t = f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : null;
            return t != null && t.IsClass && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && IsSerializedElement(t);
        }

        static bool IsSerializedElement(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (!t.IsArray && !t.IsGenericType && (t.Attributes & TypeAttributes.Serializable) != 0 && !t.IsAbstract);
        }

        static FieldInfo[] FieldsOf(Type type)
        {
            FieldInfo[] r;
            if (s_fields.TryGetValue(type, out r)) return r;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Object) && t != typeof(Transform); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly) list.Add(f);
            r = list.ToArray();
            s_fields[type] = r;
            return r;
        }

        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldSpace)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcGo == null && srcComp != null) srcGo = srcComp.gameObject;
            if (srcGo == null) return CloneAsset(original);

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(srcGo, map);
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                Component sc = kv.Key as Component;
                if (sc != null && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
            }
            copy.name = srcGo.name + "(Clone)";
            Transform ct = copy.transform;
            if (parent != null)
            {
                ct.SetParentQuiet(parent);
                if (worldSpace) { ct.position = srcGo.transform.position; ct.rotation = srcGo.transform.rotation; }
            }
            else
            {
                EngineLoop.AddRoot(copy);
            }
            copy.AddPrefabScript();
            copy.m_inScene = true;
            if (position.HasValue) ct.position = position.Value;
            if (rotation.HasValue) ct.rotation = rotation.Value;
            EngineLoop.RefreshTree(copy);
            return srcComp != null ? map[srcComp] : copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag; go.layer = src.layer; go.isStatic = src.isStatic;
            go.IsPlaceholder = src.IsPlaceholder;
            go.Lacks = src.Lacks;
            go.hideFlags = src.hideFlags;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component nc = CreateComponent(c.GetType());
                nc.m_gameObject = go;
                go.m_components.Add(nc);
                Behaviour sb = c as Behaviour;
                if (sb != null) ((Behaviour)nc).m_enabled = sb.m_enabled;
                map[c] = nc;
            }
            foreach (Transform child in src.transform.m_children)
            {
                if (child.m_destroyed) continue;
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.SetParentQuiet(go.transform);
            }
            return go;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            // FieldsOf includes private fields that lack SerializeField and are not marked
            // NonSerialized, so this stub copies that private state as well. Unity's Instantiate
            // copies only serialized fields, which are public fields and fields marked
            // SerializeField.
            foreach (FieldInfo f in FieldsOf(src.GetType()))
            {
                object v = f.GetValue(src);
                object nv;
                if (TryCopyValue(f.FieldType, v, map, out nv)) f.SetValue(dst, nv);
            }
        }

        // Values that the engine would copy: plain values, strings, engine objects (remapped inside the tree),
        // arrays and lists of those. Delegates, dictionaries and other runtime state keep the new component's own value.
        static bool TryCopyValue(Type declared, object v, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            if (v == null) return !typeof(Delegate).IsAssignableFrom(declared) && !IsRuntimeCollection(declared);
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return true;
            if (v is Delegate) return false;
            Object uo = v as Object;
            if (uo != null)
            {
                Object mapped;
                if (map.TryGetValue(uo, out mapped)) result = mapped;
                return true;
            }
            if (t.IsValueType) return true;
            if (t.IsArray)
            {
                Array a = (Array)v;
                // The copy gets the same multidimensional array as the original. Unity does not
                // serialize such arrays, so in Unity the field in the copy keeps the value its own
                // initialiser gave it.
                if (a.Rank != 1) return true;
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = a.GetValue(i), ne;
                    na.SetValue(TryCopyValue(t.GetElementType(), e, map, out ne) ? ne : e, i);
                }
                result = na;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList nl = (IList)Activator.CreateInstance(t);
                Type et = t.GetGenericArguments()[0];
                foreach (object e in src)
                {
                    object ne;
                    nl.Add(TryCopyValue(et, e, map, out ne) ? ne : e);
                }
                result = nl;
                return true;
            }
            if (IsRuntimeCollection(t)) return false;
            // In this stub, the original and the copy share the same instance of a plain
            // Serializable class, and the same holds for such instances inside copied arrays and
            // lists. Unity serializes these by value, so each copy gets its own instance.
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        static bool IsRuntimeCollection(Type t)
        {
            return typeof(IDictionary).IsAssignableFrom(t) || (t.IsGenericType && !t.IsArray &&
                (t.GetGenericTypeDefinition() != typeof(List<>)) && typeof(IEnumerable).IsAssignableFrom(t));
        }

        static Object CloneAsset(Object original)
        {
            // The stub builds the copy without running a constructor, then copies each field of
            // each type down to System.Object as it stands. This means the copy shares every
            // reference-type field with the original, whereas Unity duplicates the serialized data
            // of an asset it instantiates.
            Object copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
            for (Type t = original.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, f.GetValue(original));
            copy.m_destroyed = false;
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
