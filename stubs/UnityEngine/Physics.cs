// Stand-in for the Unity engine's physics (UnityEngine): no simulation, only what the scripts read
// back. Colliders are boxes that rays and sweeps can meet; contacts are sent by the host.
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box of that size, centred on its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;

        /// <summary>
        /// How far along the ray it enters the box grown by grow on each side, or null when it misses or
        /// starts inside.
        /// </summary>
        internal float? Enter(Vector3 origin, Vector3 direction, Vector3 grow)
        {
            float near = 0f, far = float.PositiveInfinity;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                float half = size[i] / 2f + grow[i], low = transform.position[i] - half, high = transform.position[i] + half;
                inside &= origin[i] >= low && origin[i] <= high;
                if (direction[i] == 0f)
                {
                    if (origin[i] < low || origin[i] > high) return null;
                    continue;
                }
                float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            return inside || near > far ? (float?)null : near;
        }
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, suspensionDistance, radius, rpm;
        public Vector3 center;
        /// <summary>Where the wheel touches the ground, as the host sets it; null in the air.</summary>
        public WheelHit? groundHit;

        public bool GetGroundHit(out WheelHit hit)
        {
            hit = groundHit ?? default;
            return groundHit.HasValue;
        }
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float sidewaysSlip;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public struct ContactPoint
    {
        public Collider thisCollider;
    }

    public class Collision
    {
        public Collision(GameObject gameObject, params ContactPoint[] contacts)
        {
            this.gameObject = gameObject;
            this.contacts = contacts;
        }

        public GameObject gameObject { get; }
        public ContactPoint[] contacts { get; }
    }

    public class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Raycast(origin, direction, out hitInfo, float.PositiveInfinity);

        /// <summary>The nearest box of an active object that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Cast(origin, direction, maxDistance, Vector3.zero, null, out hitInfo);

        internal static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, Vector3 grow, GameObject skip, out RaycastHit hit)
        {
            hit = default;
            var unit = direction.normalized;
            bool found = false;
            foreach (var box in Host.objects.Where(o => o.active && o != skip).SelectMany(o => o.components).OfType<Collider>())
                if (box.Enter(origin, unit, grow) is float distance && distance <= maxDistance && (!found || distance < hit.distance))
                {
                    found = true;
                    hit = new RaycastHit { point = origin + unit * distance, distance = distance, collider = box };
                }
            return found;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass, inertiaTensor;
        public Quaternion inertiaTensorRotation = Quaternion.identity;
        public float drag, mass = 1f;
        public bool useGravity = true;

        /// <summary>Adds force / mass x 0.02 to the velocity, the force turned into world space.</summary>
        public void AddRelativeForce(float x, float y, float z) =>
            velocity += transform.TransformDirection(new Vector3(x, y, z)) / mass * 0.02f;

        public void MoveRotation(Quaternion rot) => transform.rotation = rot;

        /// <summary>Sweeps this object's box along direction: the nearest other box it would meet.</summary>
        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            var own = collider;
            return Physics.Cast(transform.position, direction, maxDistance, own ? own.size / 2f : Vector3.zero, gameObject, out hitInfo);
        }
    }
}
