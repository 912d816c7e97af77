// Stand-in for the Unity engine's colliders and collision data (Unity 4.x/5.0 API). No physics engine runs:
// colliders hold their shape values; Collision2D/Collision are filled by whoever invokes OnCollisionEnter2D and
// the like, as the physics engine would.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        /// Unity 4.x name of offset.
        public Vector2 center { get { return offset; } set { offset = value; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        /// Unity 4.x name of offset.
        public Vector2 center { get { return offset; } set { offset = value; } }
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public struct ContactPoint2D
    {
        public ContactPoint2D(Vector2 point, Vector2 normal) { this.point = point; this.normal = normal; }

        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
    }

    public class Collision2D
    {
        public Collision2D() { contacts = new ContactPoint2D[0]; }

        public Collision2D(GameObject gameObject, params ContactPoint2D[] contacts)
        {
            this.gameObject = gameObject;
            this.contacts = contacts ?? new ContactPoint2D[0];
        }

        /// The other object of the contact.
        public GameObject gameObject { get; set; }
        public ContactPoint2D[] contacts { get; set; }
    }

    public class Collision
    {
        public Collision() { }
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }

        /// The other object of the contact.
        public GameObject gameObject { get; set; }
    }
}
