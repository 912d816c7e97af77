// Stand-in for the Unity engine's base class UnityEngine.Object (Unity 4.x/5.0 API): name, Instantiate,
// Destroy, DontDestroyOnLoad, FindObjectsOfType, and Unity's null semantics (a destroyed Object compares
// equal to null and converts to false). Also the inspector attributes HideInInspector and SerializeField.
//
// Instantiate copies a GameObject hierarchy as Unity's serializer does: every object and component is
// created anew, and the fields Unity would serialize are copied: public fields and [SerializeField]
// fields (plus the backing fields of auto-properties, which is how the other stand-ins keep their state),
// not static, readonly, [NonSerialized] or delegate fields, and only of serializable types (primitives,
// enums, strings, structs, Object references, arrays and List<T> of those, [Serializable] classes).
// Object references that point into the copied hierarchy are remapped to the copies. Other fields keep
// the values the clone's constructor gave them. A copy of a template (a prefab-like asset, see GameObject)
// also takes its non-public fields of those types: nothing has run on a template, so all its state is what
// its "file" holds (the NGUI and other stand-ins keep their state in private fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // IsNotSerialized / TypeAttributes.Serializable: Unity's serializer rules

namespace UnityEngine
{
    public class Object
    {
        string m_name;
        internal bool m_destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        internal static bool IsNull(Object o)
        {
            return (object)o == null || o.m_destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if ((object)o != null) return this == o;
            return other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // ---- Instantiate

        public static Object Instantiate(Object original)
        {
            return Clone(original, false, default(Vector3), default(Quaternion));
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, false, default(Vector3), default(Quaternion));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, true, position, rotation);
        }

        static Object Clone(Object original, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if ((object)srcGo == null && (object)srcComp != null) srcGo = srcComp.gameObject;
            if ((object)srcGo == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.m_destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root;
            Host.BeginSuspend();
            try
            {
                root = CloneTree(srcGo, null, map, pairs);
                root.name = srcGo.name + "(Clone)";
                Transform rt = root.transform, st = srcGo.transform;
                rt.m_pos = setPose ? position : st.position;
                rt.m_rot = setPose ? rotation : st.rotation;
                foreach (var p in pairs) CopyComponent(p.Key, p.Value, map, srcGo.m_isAsset);
                Host.Refresh(root);
            }
            finally
            {
                Host.EndSuspend();
            }
            if ((object)srcComp != null) return map[srcComp];
            return root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map,
                                    List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name);
            go.m_activeSelf = src.m_activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            Transform t = go.transform, st = src.transform;
            map[st] = t;
            t.m_pos = st.m_pos;
            t.m_rot = st.m_rot;
            t.m_scale = st.m_scale;
            if ((object)parent != null)
            {
                t.m_parent = parent;
                parent.m_children.Add(t);
            }
            foreach (Component c in src.m_components.ToArray())
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(cc);
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            foreach (Transform child in st.m_children.ToArray())
                CloneTree(child.gameObject, t, map, pairs);
            return go;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map, bool allFields)
        {
            Behaviour sb = src as Behaviour;
            if ((object)sb != null) ((Behaviour)dst).m_enabled = sb.m_enabled;
            foreach (FieldInfo f in ComponentFields(src.GetType(), allFields))
            {
                object v;
                if (TryCopy(f.GetValue(src), map, 0, out v)) f.SetValue(dst, v);
            }
        }

        static readonly Dictionary<Type, FieldInfo[]> componentFields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> componentAllFields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> classFields = new Dictionary<Type, FieldInfo[]>();

        /// The fields copied from a component: those of its own classes (below Component/Behaviour/MonoBehaviour).
        static FieldInfo[] ComponentFields(Type type, bool all)
        {
            Dictionary<Type, FieldInfo[]> cache = all ? componentAllFields : componentFields;
            lock (cache)
            {
                FieldInfo[] r;
                if (cache.TryGetValue(type, out r)) return r;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                     && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (IsCopied(f, true, all)) list.Add(f);
                }
                r = list.ToArray();
                cache[type] = r;
                return r;
            }
        }

        static FieldInfo[] ClassFields(Type type)
        {
            lock (classFields)
            {
                FieldInfo[] r;
                if (classFields.TryGetValue(type, out r)) return r;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (IsCopied(f, false, false)) list.Add(f);
                }
                r = list.ToArray();
                classFields[type] = r;
                return r;
            }
        }

        static bool IsCopied(FieldInfo f, bool backingFields, bool nonPublic)
        {
            if (f.IsInitOnly || f.IsNotSerialized) return false;
            bool backing = backingFields && f.Name.StartsWith("<") && f.Name.EndsWith(">k__BackingField");
            if (!f.IsPublic && !backing && !nonPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializable(f.FieldType, true);
        }

        static bool IsSerializable(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), false);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return allowCollection && IsSerializable(t.GetGenericArguments()[0], false);
            string ns = t.Namespace ?? "";
            return (t.Attributes & TypeAttributes.Serializable) != 0 && !ns.StartsWith("System") && !t.IsGenericType;
        }

        /// Copies a serialized value; false when the value is of a kind Unity does not serialize.
        static bool TryCopy(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null) return true;
            Object o = v as Object;
            if ((object)o != null)
            {
                Object m;
                if (map.TryGetValue(o, out m)) result = m;
                return true;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return true;
            if (depth > 7) { result = null; return true; }
            Array a = v as Array;
            if (a != null)
            {
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    TryCopy(a.GetValue(i), map, depth + 1, out e);
                    r.SetValue(e, i);
                }
                result = r;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    object e;
                    TryCopy(item, map, depth + 1, out e);
                    r.Add(e);
                }
                result = r;
                return true;
            }
            if (!IsSerializable(t, false)) return false;
            object copy;
            try { copy = Activator.CreateInstance(t, true); }
            catch (Exception) { copy = RuntimeHelpers.GetUninitializedObject(t); }
            foreach (FieldInfo f in ClassFields(t))
            {
                object fv;
                if (TryCopy(f.GetValue(v), map, depth + 1, out fv)) f.SetValue(copy, fv);
            }
            result = copy;
            return true;
        }

        // ---- Destroy and friends

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// The object goes at the end of the frame (or t game seconds later); until then it still works.
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Host.QueueDestroy(obj, t);
        }

        /// The root of the target's hierarchy survives scene loads.
        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject;
            Component c = target as Component;
            if ((object)go == null && (object)c != null) go = c.gameObject;
            if ((object)go == null) return;
            Transform t = go.transform;
            while ((object)t.m_parent != null) t = t.m_parent;
            t.gameObject.m_dontDestroy = true;
        }

        /// The components (or GameObjects) of type T on active objects in the scene.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                T self = go as T;
                if ((object)self != null) { list.Add(self); continue; }
                foreach (Component c in go.m_components)
                {
                    T tc = c as T;
                    if ((object)tc != null && !c.m_destroyed) list.Add(tc);
                }
            }
            return list.ToArray();
        }
    }

    /// Marks a serialized field hidden in the editor's inspector (no effect here).
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// Marks a non-public field as serialized: Instantiate copies it.
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class SerializeField : Attribute
    {
    }
}
