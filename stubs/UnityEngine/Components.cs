// Stand-in for the Unity engine: bodies, colliders and rays (no physics simulation), and plain holders for
// animation, lines, sound and cameras.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotation = 112
    }

    /// <summary>
    /// Only Force and Impulse exist here; Unity also has Acceleration and VelocityChange.
    /// </summary>
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; }
        public float mass { get; set; } = 1;

        /// <summary>
        /// The velocity changes at once here, with Force scaled by Time.deltaTime; Unity collects
        /// added forces and applies them in its next physics step over the fixed time step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += Change(torque, mode);
        Vector3 Change(Vector3 f, ForceMode mode) => mode == ForceMode.Impulse ? f / mass : f * Time.deltaTime / mass;

        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
        {
            Vector3 d = transform.position - (position - Vector3.up * upwardsModifier);
            if (d.magnitude <= radius) AddForce(d.normalized * force * (1 - d.magnitude / radius));
        }

        // A body that isn't kinematic moves by its velocity each frame, along the axes that aren't frozen; no gravity.
        internal void Move()
        {
            if (isKinematic) return;
            Vector3 v = velocity * Time.deltaTime;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            transform.position += v;
            if ((constraints & RigidbodyConstraints.FreezeRotation) == 0 && angularVelocity.magnitude > 0)
                transform.rotation = Quaternion.AngleAxis(Math.Min(angularVelocity.magnitude, 7) * Time.deltaTime * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    // A box centred on its object, of the given size.
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public Vector3 size = Vector3.one;
    }

    public struct ContactPoint { public Vector3 point; }

    public class Collision
    {
        public Collision(GameObject other, Vector3 point) { gameObject = other; contacts = new[] { new ContactPoint { point = point } }; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider collider => gameObject.GetComponent<Collider>();
        public ContactPoint[] contacts { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        // The nearest active collider whose box the ray crosses within the distance; boxes holding the origin are passed over.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (var c in Engine.Active().SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled))
            {
                // The box stays axis-aligned and unscaled whatever the object's rotation and
                // scale, whereas a Unity BoxCollider turns and scales with its transform.
                Vector3 lo = c.transform.position - c.size / 2, hi = c.transform.position + c.size / 2;
                float near = 0, far = float.MaxValue;
                bool inside = true;
                for (int a = 0; a < 3; a++)
                {
                    float o = a == 0 ? origin.x : a == 1 ? origin.y : origin.z, v = a == 0 ? d.x : a == 1 ? d.y : d.z;
                    float l = a == 0 ? lo.x : a == 1 ? lo.y : lo.z, h = a == 0 ? hi.x : a == 1 ? hi.y : hi.z;
                    inside &= o >= l && o <= h;
                    if (Math.Abs(v) < 1e-7f) { if (o < l || o > h) far = -1; continue; }
                    float t1 = (l - o) / v, t2 = (h - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && near <= best)
                {
                    best = near;
                    hit = new RaycastHit { point = origin + d * near, distance = near, collider = c };
                }
            }
            return hit.collider != null;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// Values are only stored and nothing animates, unlike Unity, where the parameters drive
        /// the controller's states.
        /// </summary>
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Evaluates its keys linearly.
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }

    public class LineRenderer : Component
    {
        public Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => points[index] = position;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour { }

    public class Camera : Behaviour
    {
        public float depth { get; set; }
        public static Camera main => Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}
