// Stand-in for the Unity engine's GameObject (Unity 4.x/5.0 API): a named object with a Transform and a list
// of components, active state (SetActive/activeSelf/activeInHierarchy, sending Awake/OnEnable/OnDisable to its
// scripts), tag and layer, SendMessage by method name, and the static lookups Find and FindGameObject(s)WithTag
// over the active objects of the scene.
//
// An object made while Host builds a template (inside Host.PrefabFactory, Host.CreatePrefab, or a copy made
// there) is an asset like a prefab: it is not in the scene, is never active in the hierarchy, and its scripts
// get no messages. Instantiate makes scene copies of it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        readonly Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool m_isAsset;
        internal bool m_dontDestroy;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_isAsset = Host.building > 0;
            m_transform = new Transform();
            m_transform.gameObject = this;
            m_components.Add(m_transform);
            Host.objects.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return m_transform; } }

        public GameObject gameObject { get { return this; } }

        public int layer { get; set; }

        public string tag
        {
            get { return m_tag; }
            set { m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        public bool CompareTag(string tag)
        {
            return m_tag == tag;
        }

        public bool activeSelf { get { return m_activeSelf; } }

        /// Active itself and all its parents, in the scene (not an asset) and not destroyed.
        public bool activeInHierarchy { get { return !m_isAsset && !m_destroyed && ActiveChain; } }

        internal bool ActiveChain
        {
            get
            {
                for (Transform t = m_transform; (object)t != null; t = t.m_parent)
                    if (!t.gameObject.m_activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            m_activeSelf = value;
            Host.Refresh(this);
        }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        // ---- components

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// Creates the component (its Awake and OnEnable run now when the object is active in the scene).
        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
                throw new ArgumentException("AddComponent: " + componentType + " is not a concrete Component type");
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (c is MonoBehaviour) Host.Refresh(this);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            m_components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if ((object)b != null) Host.behaviours.Add(b);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
                if (c is T && !c.m_destroyed) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_components)
                if (c is T && !c.m_destroyed) list.Add((T)(object)c);
            return list.ToArray();
        }

        /// The first T on this object or below it, on active objects only.
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        /// This object's and its descendants' T components, depth first; inactive objects only when asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(m_transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            GameObject go = t.gameObject;
            if (!includeInactive && !go.ActiveChain) return;
            foreach (Component c in go.m_components)
                if (c is T && !c.m_destroyed) list.Add((T)(object)c);
            foreach (Transform child in t.m_children.ToArray())
                Collect(child, includeInactive, list);
        }

        // ---- messages

        public void SendMessage(string methodName)
        {
            Host.SendMessage(this, methodName, null, false);
        }

        /// Calls methodName (public or not) on every script of this object, with value when the method takes one argument.
        public void SendMessage(string methodName, object value)
        {
            Host.SendMessage(this, methodName, value, true);
        }

        // ---- lookups

        /// The active object with that name, or the object at a path such as "UIRoot/Panel" ("/UIRoot" for a root).
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject go in Host.objects)
                    if (go.name == name && go.activeInHierarchy) return go;
                return null;
            }
            bool rootOnly = name.StartsWith("/");
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            string rest = slash < 0 ? null : path.Substring(slash + 1);
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (go.name != first || !go.activeInHierarchy) continue;
                if (rootOnly && (object)go.transform.m_parent != null) continue;
                Transform t = rest == null ? go.transform : go.transform.Find(rest);
                if ((object)t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Host.objects)
                if (go.m_tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in Host.objects)
                if (go.m_tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }
}
