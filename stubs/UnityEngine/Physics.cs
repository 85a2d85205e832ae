// Stand-in for Unity's physics: gravity, rigid bodies and box colliders, with enter and exit messages; a body that lands over a fixed solid stops on it, with no bouncing (one that only clips its edge passes); the z axis is ignored.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Bounds here ignore rotation and give the box no depth, so boxes meet on x and y alone;
    /// Unity's BoxCollider tests the whole rotated box in three dimensions.
    /// </summary>
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Rigidbody Body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.rigidbody;
                    if (body != null) return body;
                }
                return null;
            }
        }

        internal virtual bool Overlaps(Collider other) { return false; }

        /// <summary>True when the centre of other lies over this collider, so it can rest on it.</summary>
        internal virtual bool Holds(Collider other) { return false; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center);
            Vector3 scale = transform.lossyScale;
            // Bounds here ignore rotation and give the box no depth, so boxes meet on x and y
            // alone; Unity's BoxCollider tests the whole rotated box in three dimensions.
            Vector3 half = new Vector3(System.Math.Abs(size.x * scale.x), System.Math.Abs(size.y * scale.y), 0f) / 2f;
            min = c - half;
            max = c + half;
        }

        internal override bool Overlaps(Collider other)
        {
            BoxCollider box = other as BoxCollider;
            if (box == null) return false;
            Vector3 aMin, aMax, bMin, bMax;
            Bounds(out aMin, out aMax);
            box.Bounds(out bMin, out bMax);
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y;
        }

        internal override bool Holds(Collider other)
        {
            Vector3 min, max;
            Bounds(out min, out max);
            float x = other.transform.position.x;
            return min.x <= x && x <= max.x;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        internal static void Clear()
        {
            contacts.Clear();
            gravity = new Vector3(0f, -9.81f, 0f);
        }

        /// <summary>Moves the free bodies, then tells both objects of each pair that begins or stops touching.</summary>
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Engine.LiveComponents<Rigidbody>().Where(b => !b.isKinematic))
            {
                body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
            }
            Collider[] colliders = Engine.LiveComponents<Collider>().Where(c => c.enabled).ToArray();
            Rigidbody[] bodies = colliders.Select(c => c.Body).ToArray();
            HashSet<Collider> present = new HashSet<Collider>(colliders);
            contacts.RemoveWhere(p => !present.Contains(p.Item1) || !present.Contains(p.Item2));
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (bodies[i] == null && bodies[j] == null || bodies[i] == bodies[j]) continue;
                    bool touching = a.Overlaps(b);
                    if (touching == contacts.Contains((a, b))) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (touching)
                    {
                        contacts.Add((a, b));
                        if (trigger) Tell(a, b, "OnTriggerEnter");
                        else
                        {
                            // Landing on a body-less collider whose x span holds the mover's
                            // centre only zeroes the mover's velocity, with no push-out, friction
                            // or bounce; Unity's solver separates the bodies instead.
                            if (bodies[j] == null && b.Holds(a)) bodies[i].velocity = Vector3.zero;
                            if (bodies[i] == null && a.Holds(b)) bodies[j].velocity = Vector3.zero;
                            a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject }, SendMessageOptions.DontRequireReceiver);
                            b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject }, SendMessageOptions.DontRequireReceiver);
                        }
                    }
                    else
                    {
                        // Separation sends only OnTriggerExit here; Unity also sends
                        // OnCollisionExit, which this stub never does.
                        contacts.Remove((a, b));
                        if (trigger) Tell(a, b, "OnTriggerExit");
                    }
                }
            }
        }

        static void Tell(Collider a, Collider b, string message)
        {
            if (a.gameObject.activeInHierarchy) a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
            if (b.gameObject.activeInHierarchy) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
        }
    }
}
