// Stand-in for the Unity engine's ray casting (Ray, RaycastHit, RaycastHit2D, Physics, Physics2D) and
// LayerMask (Unity 4.x/5.0 API). There is no physics engine here: every ray cast misses, unless the host
// answers it as the physics engine would: 3D ray casts through Physics.RaycastAnswer, 2D ones through
// Physics2D.RaycastAnswer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 _direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            _direction = direction.normalized;
        }

        public Vector3 origin { get; set; }
        public Vector3 direction
        {
            get { return _direction; }
            set { _direction = value.normalized; }
        }

        public Vector3 GetPoint(float distance) { return origin + _direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        /// NOT a Unity member: the collider a 3D ray cast hits, as the physics engine would find it from the
        /// scene's colliders (the host answers, e.g. the widget under a click); null: every ray misses.
        public static System.Func<Ray, Collider> RaycastAnswer;

        /// No 3D physics world: the host's answer, else the ray hits nothing and hitInfo is empty.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            System.Func<Ray, Collider> answer = RaycastAnswer;
            Collider hit = answer != null ? answer(ray) : null;
            hitInfo = new RaycastHit { collider = hit };
            return hit != null;
        }
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = -5;

        /// NOT a Unity member: the host's answer to a 2D ray cast (origin, direction, distance, layerMask), as
        /// the physics engine would give it from the scene's colliders; null: every ray misses.
        public static Func<Vector2, Vector2, float, int, RaycastHit2D> RaycastAnswer;

        /// No 2D physics world: the host's answer, else the ray hits nothing (the result's collider is null).
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            Func<Vector2, Vector2, float, int, RaycastHit2D> answer = RaycastAnswer;
            return answer != null ? answer(origin, direction, distance, layerMask) : new RaycastHit2D();
        }
    }

    public struct LayerMask
    {
        // Unity's built-in layers, then the game's layers ("Land" is layer 10, as CameraFollowCar's mask 1 << 10
        // expects). Unknown names take the next free user layer; -1 once all 32 are taken.
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "UILayer", 8 }, { "Prop", 9 }, { "Land", 10 }, { "monster", 11 }, { "Mouse", 12 },
        };

        public static int NameToLayer(string layerName)
        {
            if (layerName == null) return -1;
            lock (layers)
            {
                int layer;
                if (layers.TryGetValue(layerName, out layer)) return layer;
                for (layer = 8; layer < 32; layer++)
                {
                    if (layer == 13 || layers.ContainsValue(layer)) continue; // 13: the wheel layer TriggerWheel sets by number
                    layers[layerName] = layer;
                    return layer;
                }
                return -1;
            }
        }
    }
}
