// Stand-in for the Unity engine's Transform (Unity 4.x/5.0 API): the parent/child hierarchy (parent, childCount,
// GetChild, Find/FindChild by name or "a/b" path) and local position, rotation and scale composed into world
// values through the parents (position = parent.TransformPoint(localPosition)), with Translate, Rotate,
// TransformPoint and LookAt. Setting parent keeps the world position and rotation, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 m_pos;
        internal Quaternion m_rot = Quaternion.identity;
        internal Vector3 m_scale = new Vector3(1f, 1f, 1f);
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        public Transform()
        {
        }

        // ---- hierarchy

        public Transform parent
        {
            get { return m_parent; }
            set { SetParentKeepWorld(value); }
        }

        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index)
        {
            // Unity throws UnityException with this same message for an out-of-range index; this
            // stub throws ArgumentOutOfRangeException instead, so code catching UnityException
            // will not see it here.
            if (index < 0 || index >= m_children.Count)
                throw new System.ArgumentOutOfRangeException("index", "Transform child out of bounds");
            return m_children[index];
        }

        /// The child with that name (inactive ones too), or the descendant at a path such as "a/b".
        public Transform Find(string name)
        {
            if (name == null) return null;
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.m_children)
                {
                    if (c.gameObject.name == part) { next = c; break; }
                }
                if ((object)next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        void SetParentKeepWorld(Transform value)
        {
            if ((object)value == (object)m_parent) return;
            for (Transform p = value; (object)p != null; p = p.m_parent)
            {
                if ((object)p == this)
                {
                    Debug.LogError("Setting the parent of " + name + " would make a cycle");
                    return;
                }
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            if ((object)m_parent != null) Host.RemoveRef(m_parent.m_children, this);
            m_parent = value;
            if ((object)value != null) value.m_children.Add(this);
            position = worldPos;
            rotation = worldRot;
            Vector3 ps = (object)value == null ? new Vector3(1f, 1f, 1f) : value.lossyScale;
            m_scale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
            if ((object)value != null && value.gameObject.m_isAsset != gameObject.m_isAsset)
                SetAsset(this, value.gameObject.m_isAsset);
            Host.Refresh(gameObject);
        }

        internal static void SetAsset(Transform t, bool asset)
        {
            t.gameObject.m_isAsset = asset;
            foreach (Transform c in t.m_children) SetAsset(c, asset);
        }

        // ---- local values

        public Vector3 localPosition
        {
            get { return m_pos; }
            set { m_pos = value; }
        }

        public Quaternion localRotation
        {
            get { return m_rot; }
            set { m_rot = value; }
        }

        public Vector3 localScale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_rot.eulerAngles; }
            set { m_rot = Quaternion.Euler(value); }
        }

        // ---- world values

        public Vector3 position
        {
            get { return (object)m_parent == null ? m_pos : m_parent.TransformPoint(m_pos); }
            set { m_pos = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return (object)m_parent == null ? m_rot : m_parent.rotation * m_rot; }
            set { m_rot = (object)m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        internal Vector3 lossyScale
        {
            get
            {
                if ((object)m_parent == null) return m_scale;
                // Multiplies the scales axis by axis and ignores rotation; Unity's lossyScale
                // comes from the combined rotation-and-scale matrix, so under a rotated parent
                // with unequal axis scales the two give different results.
                Vector3 p = m_parent.lossyScale;
                return new Vector3(p.x * m_scale.x, p.y * m_scale.y, p.z * m_scale.z);
            }
        }

        /// A point in this transform's local space, in world space.
        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 q = m_pos + m_rot * new Vector3(position.x * m_scale.x, position.y * m_scale.y, position.z * m_scale.z);
            return (object)m_parent == null ? q : m_parent.TransformPoint(q);
        }

        internal Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 q = (object)m_parent == null ? position : m_parent.InverseTransformPoint(position);
            Vector3 d = Quaternion.Inverse(m_rot) * (q - m_pos);
            return new Vector3(Div(d.x, m_scale.x), Div(d.y, m_scale.y), Div(d.z, m_scale.z));
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        // ---- movement

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        /// Space.Self moves along this transform's own axes, Space.World along the world axes.
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.Self ? rotation * translation : translation);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            Rotate(eulerAngles, Space.Self);
        }

        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self) m_rot = m_rot * q;
            else rotation = q * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }

        /// Turns the forward (z) axis towards the target, keeping up towards world up.
        public void LookAt(Transform target)
        {
            if ((object)target == null) return;
            Vector3 dir = target.position - position;
            if (dir.sqrMagnitude == 0f) return;
            rotation = Quaternion.LookRotation(dir, Vector3.up);
        }
    }
}
