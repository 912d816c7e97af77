// Stand-in for the Unity engine's Camera component (Unity 4.x/5.0 API). Nothing is drawn: Render does no work.
// Screen/world conversions treat every camera as an axis-aligned orthographic camera at its transform's
// position whose view is 2 * orthographicSize world units high across Screen.height pixels.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? _aspect;

        /// The first enabled Camera on an active object tagged "MainCamera", or null (as in Unity).
        public static Camera main
        {
            get
            {
                GameObject[] tagged = GameObject.FindGameObjectsWithTag("MainCamera");
                if (tagged == null) return null;
                foreach (GameObject go in tagged)
                {
                    if (go == null) continue;
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        public float orthographicSize { get; set; } = 5f;
        public RenderTexture targetTexture { get; set; }

        /// Width over height: the value set, else the screen's.
        public float aspect
        {
            get { return _aspect ?? (Screen.height > 0 ? (float)Screen.width / Screen.height : 1f); }
            set { _aspect = value; }
        }

        public void Render() { }

        float UnitsPerPixel { get { return 2f * orthographicSize / (Screen.height > 0 ? Screen.height : 1); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            float u = UnitsPerPixel;
            return new Vector3(cam.x + (position.x - Screen.width * 0.5f) * u,
                               cam.y + (position.y - Screen.height * 0.5f) * u,
                               cam.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            float u = UnitsPerPixel;
            return new Vector3((position.x - cam.x) / u + Screen.width * 0.5f,
                               (position.y - cam.y) / u + Screen.height * 0.5f,
                               position.z - cam.z);
        }

        /// A ray from the camera plane at that screen point, looking along +z.
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
        }
    }
}
