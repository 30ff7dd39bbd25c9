// Stand-in for the Unity engine: rigidbodies, colliders and collision data (values only, no simulation).
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        Vector3 force, torque;
        int forceFrame = -1, torqueFrame = -1;
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool isKinematic, useGravity = true;
        // Sum of the forces / torques applied during the current frame.
        public Vector3 lastForce => forceFrame == Time.frameCount ? force : Vector3.zero;
        public Vector3 lastTorque => torqueFrame == Time.frameCount ? torque : Vector3.zero;
        public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
        /// <summary>
        /// The mode is ignored and nothing moves here: the force is only summed for the frame,
        /// unlike Unity, where ForceMode sets how it changes velocity.
        /// </summary>
        public void AddForce(Vector3 f, ForceMode mode)
        {
            force = lastForce + f;
            forceFrame = Time.frameCount;
        }
        public void AddTorque(Vector3 t) => AddTorque(t, ForceMode.Force);
        public void AddTorque(Vector3 t, ForceMode mode)
        {
            torque = lastTorque + t;
            torqueFrame = Time.frameCount;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2;
        public int direction = 1;
    }

    public class MeshCollider : Collider { }

    public struct JointSpring
    {
        public float spring, damper, targetPosition;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, mass = 20, radius = 0.5f, suspensionDistance = 0.3f;
        public float rpm { get; internal set; }
        /// <summary>
        /// Always false in this stub, unlike Unity, which reports ground contact.
        /// </summary>
        public bool isGrounded => false;
        public JointSpring suspensionSpring = new JointSpring { spring = 35000, damper = 4500, targetPosition = 0.5f };
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { extremumSlip = 1, extremumValue = 20000, asymptoteSlip = 2, asymptoteValue = 10000, stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { extremumSlip = 1, extremumValue = 20000, asymptoteSlip = 2, asymptoteValue = 10000, stiffness = 1 };
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public Rigidbody rigidbody { get; internal set; }
        public Transform transform { get; internal set; }
        public Collider collider { get; internal set; }
        public GameObject gameObject => transform?.gameObject;
        public ContactPoint[] contacts { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        /// <summary>
        /// Every overload reports no hit here, unlike Unity, which tests the scene's colliders.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { hitInfo = default; return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { hitInfo = default; return false; }
    }
}
