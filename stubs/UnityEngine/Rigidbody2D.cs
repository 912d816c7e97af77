// Stand-in for the Unity engine's Rigidbody2D and WheelJoint2D (Unity 4.x/5.0 API). No physics engine runs:
// they hold the values scripts set and read back.
namespace UnityEngine
{
    public enum RigidbodySleepMode2D
    {
        NeverSleep = 0,
        StartAwake = 1,
        StartAsleep = 2,
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool fixedAngle { get; set; }
        public RigidbodySleepMode2D sleepMode { get; set; } = RigidbodySleepMode2D.StartAwake;
        public float angularDrag { get; set; } = 0.05f;
        public Vector2 centerOfMass { get; set; }

        /// Applies the torque for one physics step to a body of unit inertia (kinematic or fixed-angle bodies do not turn).
        public void AddTorque(float torque)
        {
            if (isKinematic || fixedAngle) return;
            angularVelocity += torque * Time.fixedDeltaTime * Mathf.Rad2Deg;
        }
    }

    public class WheelJoint2D : Behaviour
    {
        public Vector2 anchor { get; set; }
        public bool useMotor { get; set; }
    }
}
