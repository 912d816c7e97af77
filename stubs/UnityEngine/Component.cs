// Stand-in for the Unity engine's Component and Behaviour base classes (Unity 4.x/5.0 API): the link to the
// owning GameObject and the shortcuts that forward to it (transform, tag, GetComponent..., SendMessage, and the
// old-API rigidbody2D/camera properties). The engine sets gameObject when it adds the component.
namespace UnityEngine
{
    public class Component : Object
    {
        public Component()
        {
        }

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return (object)gameObject == null ? null : gameObject.transform; }
        }

        /// The name of the owning GameObject.
        public override string name
        {
            get { return (object)gameObject == null ? base.name : gameObject.name; }
            set
            {
                if ((object)gameObject == null) base.name = value;
                else gameObject.name = value;
            }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(System.Type type)
        {
            return gameObject.GetComponent(type);
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            gameObject.SendMessage(methodName, value);
        }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public Camera camera { get { return GetComponent<Camera>(); } }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        /// A disabled script gets no Update and friends; OnEnable/OnDisable mark the change.
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                MonoBehaviour b = this as MonoBehaviour;
                if ((object)b != null && (object)gameObject != null) Host.Refresh(gameObject);
            }
        }
    }
}
