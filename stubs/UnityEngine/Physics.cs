// Stand-in for the UnityEngine engine's physics, kept plain: rigid bodies integrate velocity,
// forces, gravity, drag and constraints; sphere, box and capsule colliders push apart, report
// OnCollisionEnter/Stay/Exit and OnTriggerEnter, and answer Raycast and OverlapSphere; the layer
// collision matrix is what the host's project settings set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine's physics. Each Step first integrates the forces, gravity, drag and
    /// constraints of each active object's Rigidbody. It then moves the bodies in up to 12
    /// sub-steps sized by the fastest body, and in each sub-step tests pairs of enabled colliders,
    /// pushing movable bodies apart. The pairs touching now are compared with those touching in the
    /// last step to send Enter, Stay and Exit messages to both objects and to any separate body
    /// object. Raycast and OverlapSphere work from each shape's ClosestPoint.
    /// </summary>
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        internal Vector3 m_accel;
        internal Vector3 m_deltaV;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: m_accel += force / mass; break;
                case ForceMode.Acceleration: m_accel += force; break;
                case ForceMode.Impulse: m_deltaV += force / mass; break;
                default: m_deltaV += force; break;
            }
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            // Torque is divided by mass rather than by an inertia tensor as in the engine. Force
            // mode also changes the spin at once, with no time step, while the engine spreads it
            // over the physics step.
            angularVelocity += mode == ForceMode.Force || mode == ForceMode.Impulse ? torque / mass : torque;
        }

        /// <summary>A push away from the centre that falls off to nothing at the radius, lifted by upwardsModifier.</summary>
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
        {
            Vector3 from = position - Vector3.up * upwardsModifier;
            Vector3 d = transform.position - from;
            float dist = (transform.position - position).magnitude;
            if (radius > 0f && dist > radius) return;
            float scale = radius > 0f ? 1f - dist / radius : 1f;
            AddForce(d.normalized * force * scale, ForceMode.Force);
        }

        internal void Step(float dt)
        {
            if (isKinematic) { m_accel = m_deltaV = Vector3.zero; return; }
            velocity += (m_accel + (useGravity ? Physics.gravity : Vector3.zero)) * dt + m_deltaV;
            m_accel = m_deltaV = Vector3.zero;
            velocity *= 1f / (1f + drag * dt);
            angularVelocity *= 1f / (1f + angularDrag * dt);
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) angularVelocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) angularVelocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) angularVelocity.z = 0;
        }

        internal void Move(float dt)
        {
            if (isKinematic) return;
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 1e-6f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var r = (Rigidbody)t.GetComponent(typeof(Rigidbody));
                    if (r != null) return r;
                }
                return null;
            }
        }

        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        /// <summary>The point of the solid shape nearest to p; p itself where p lies inside.</summary>
        internal virtual Vector3 ClosestPoint(Vector3 p) { return WorldCenter; }
        /// <summary>How far the shape reaches from its centre along the unit direction n.</summary>
        internal virtual float Extent(Vector3 n) { return 0f; }
        /// <summary>For a point inside the shape: the way out (n) and how far it is to the surface.</summary>
        internal virtual float Exit(Vector3 p, out Vector3 n) { n = Vector3.up; return 0f; }
        /// <summary>The radius of a sphere around the whole shape.</summary>
        internal virtual float Size { get { return 0f; } }
        static float Max(Vector3 s) { return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        internal float Scale { get { return Max(transform.lossyScale); } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c = WorldCenter, d = p - c;
            float r = radius * Scale;
            return d.magnitude <= r ? p : c + d.normalized * r;
        }

        internal override float Extent(Vector3 n) { return radius * Scale; }
        internal override float Size { get { return radius * Scale; } }

        internal override float Exit(Vector3 p, out Vector3 n)
        {
            Vector3 d = p - WorldCenter;
            n = d.sqrMagnitude > 1e-10f ? d.normalized : Vector3.up;
            return radius * Scale - d.magnitude;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p) - center, h = size * 0.5f;
            l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            return transform.TransformPoint(l + center);
        }

        internal override float Extent(Vector3 n)
        {
            Vector3 s = Vector3.Scale(size * 0.5f, transform.lossyScale);
            return Math.Abs(Vector3.Dot(transform.right, n)) * Math.Abs(s.x) + Math.Abs(Vector3.Dot(transform.up, n)) * Math.Abs(s.y)
                + Math.Abs(Vector3.Dot(transform.forward, n)) * Math.Abs(s.z);
        }

        internal override float Size { get { return Vector3.Scale(size * 0.5f, transform.lossyScale).magnitude; } }

        internal override float Exit(Vector3 p, out Vector3 n)
        {
            Vector3 l = transform.InverseTransformPoint(p) - center, h = size * 0.5f, s = transform.lossyScale;
            float[] gap = { (h.x - Math.Abs(l.x)) * Math.Abs(s.x), (h.y - Math.Abs(l.y)) * Math.Abs(s.y), (h.z - Math.Abs(l.z)) * Math.Abs(s.z) };
            Vector3[] axis = { transform.right * Mathf.Sign(l.x), transform.up * Mathf.Sign(l.y), transform.forward * Mathf.Sign(l.z) };
            int k = gap[0] <= gap[1] && gap[0] <= gap[2] ? 0 : gap[1] <= gap[2] ? 1 : 2;
            n = axis[k];
            return gap[k];
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>The axis of the capsule: 0 X, 1 Y, 2 Z.</summary>
        public int direction = 1;

        Vector3 Axis { get { return direction == 0 ? transform.right : direction == 2 ? transform.forward : transform.up; } }
        float Half { get { return Math.Max(0f, height * 0.5f - radius) * Scale; } }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c = WorldCenter, a = Axis;
            Vector3 onAxis = c + a * Mathf.Clamp(Vector3.Dot(p - c, a), -Half, Half);
            Vector3 d = p - onAxis;
            float r = radius * Scale;
            return d.magnitude <= r ? p : onAxis + d.normalized * r;
        }

        internal override float Extent(Vector3 n) { return radius * Scale + Math.Abs(Vector3.Dot(Axis, n)) * Half; }
        internal override float Size { get { return radius * Scale + Half; } }

        internal override float Exit(Vector3 p, out Vector3 n)
        {
            Vector3 c = WorldCenter, a = Axis, d = p - (c + a * Mathf.Clamp(Vector3.Dot(p - c, a), -Half, Half));
            n = d.sqrMagnitude > 1e-10f ? d.normalized : transform.right;
            return radius * Scale - d.magnitude;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
        public ContactPoint[] contacts;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class LayerMask
    {
        static readonly string[] s_names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "Player", "Enemy", "Projectile", "Projectile2",
            "Stage", "StageWall", "StageCollider", "StageObject", "HUDLayer", "BalanceLayer"
        };

        public static int NameToLayer(string name) { return System.Array.IndexOf(s_names, name); }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<long> s_ignored = new HashSet<long>();
        static Dictionary<long, Collider[]> s_touching = new Dictionary<long, Collider[]>();

        static long Key(Collider a, Collider b)
        {
            long x = a.GetHashCode(), y = b.GetHashCode();
            return x < y ? (x << 32) ^ y : (y << 32) ^ x;
        }

        public static void IgnoreCollision(Collider a, Collider b)
        {
            // Pairs are only ever added. With no ignore argument, a pair cannot be made to collide
            // again, unlike the engine's IgnoreCollision(a, b, false).
            if (a != null && b != null) s_ignored.Add(Key(a, b));
        }

        static readonly HashSet<int> s_ignoredLayers = new HashSet<int>();

        /// <summary>The project's layer collision matrix: shapes on these two layers pass through each other.</summary>
        public static void IgnoreLayerCollision(int a, int b) { s_ignoredLayers.Add(LayerPair(a, b)); }

        static int LayerPair(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }

        static List<Collider> Colliders(int mask)
        {
            var list = new List<Collider>();
            foreach (GameObject go in Engine.AllObjects())
            {
                if (!go.active || (mask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.GetComponents(typeof(Collider))) if (((Collider)c).enabled) list.Add((Collider)c);
            }
            return list;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders(layerMask).FindAll(c => (c.ClosestPoint(position) - position).magnitude <= radius).ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }

        /// <summary>Marches along the ray by each shape's distance, which finds the first surface of a convex solid; as in the engine, a shape the ray starts inside is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            direction = direction.normalized;
            foreach (Collider c in Colliders(layerMask))
            {
                Vector3 n;
                // Trigger shapes are always skipped here. The engine's raycast hits them unless
                // queries are set to ignore triggers.
                if (c.isTrigger || (c.ClosestPoint(origin) - origin).sqrMagnitude < 1e-10f && c.Exit(origin, out n) > 1e-3f) continue;
                float t = 0f;
                for (int i = 0; i < 200 && t <= distance && t < 1e5f; i++)
                {
                    Vector3 p = origin + direction * t;
                    float d = (c.ClosestPoint(p) - p).magnitude;
                    if (d < 1e-3f)
                    {
                        if (t < hitInfo.distance) hitInfo = new RaycastHit { point = p, distance = t, collider = c };
                        break;
                    }
                    t += d;
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
        }

        internal static void Forget(GameObject go)
        {
            var keep = new Dictionary<long, Collider[]>();
            foreach (KeyValuePair<long, Collider[]> p in s_touching)
            {
                if (p.Value[0].gameObject == go || p.Value[1].gameObject == go) Report(p.Value[0], p.Value[1], "Exit", Vector3.zero);
                else keep[p.Key] = p.Value;
            }
            s_touching = keep;
        }

        /// <summary>Moves the bodies, parts what overlaps and reports the contacts that began, go on or ended.</summary>
        internal static void Step(float dt)
        {
            List<Collider> all = Colliders(-1);
            var bodies = new List<Rigidbody>();
            float fastest = 0f;
            foreach (GameObject go in Engine.AllObjects())
            {
                var rb = go.active ? (Rigidbody)go.GetComponent(typeof(Rigidbody)) : null;
                if (rb == null) continue;
                rb.Step(dt);
                bodies.Add(rb);
                if (!rb.isKinematic) fastest = Math.Max(fastest, rb.velocity.magnitude);
            }
            // Fast bodies move in short steps, so that they cannot pass through a shape unnoticed.
            int steps = Math.Min(12, Math.Max(1, (int)Math.Ceiling(fastest * dt / 1.5f)));
            var now = new Dictionary<long, Collider[]>();
            var points = new Dictionary<long, Vector3>();
            // Each shape's body, found once a step rather than for every pair in every short step.
            Rigidbody[] bodyOf = all.ConvertAll(c => c.attachedRigidbody).ToArray();
            for (int k = 0; k < steps; k++)
            {
                foreach (Rigidbody rb in bodies) rb.Move(dt / steps);
                for (int i = 0; i < all.Count; i++)
                {
                    for (int j = i + 1; j < all.Count; j++)
                    {
                        Collider a = all[i], b = all[j];
                        Rigidbody ra = bodyOf[i], rb = bodyOf[j];
                        // A pair passes whenever either shape has a body, even a kinematic one. So
                        // a kinematic body touching a static or kinematic shape gets collision
                        // messages here, where the engine's collision matrix gives such pairs
                        // none.
                        if ((ra == null && rb == null) || ra == rb) continue;
                        long key = Key(a, b);
                        if (s_ignored.Contains(key) || s_ignoredLayers.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer))) continue;
                        Vector3 point;
                        if (!Touch(a, b, ra, rb, out point)) continue;
                        now[key] = new[] { a, b };
                        if (!points.ContainsKey(key)) points[key] = point;
                    }
                }
            }
            foreach (KeyValuePair<long, Collider[]> p in now)
            {
                Collider a = p.Value[0], b = p.Value[1];
                if (a.isTrigger || b.isTrigger)
                {
                    // Only OnTriggerEnter is sent. The engine also sends OnTriggerStay while the
                    // overlap lasts and OnTriggerExit when it ends, and this stub never does
                    // either.
                    if (!s_touching.ContainsKey(p.Key)) { Notify(a, "OnTriggerEnter", b); Notify(b, "OnTriggerEnter", a); }
                }
                else Report(a, b, s_touching.ContainsKey(p.Key) ? "Stay" : "Enter", points[p.Key]);
            }
            foreach (KeyValuePair<long, Collider[]> p in s_touching)
                if (!now.ContainsKey(p.Key) && !p.Value[0].isTrigger && !p.Value[1].isTrigger) Report(p.Value[0], p.Value[1], "Exit", Vector3.zero);
            s_touching = now;
        }

        /// <summary>Whether two shapes overlap, pushing the movable bodies apart: the smaller shape's centre is held against the larger shape.</summary>
        static bool Touch(Collider a, Collider b, Rigidbody ra, Rigidbody rb, out Vector3 point)
        {
            bool aSmall = a.Size <= b.Size;
            Collider small = aSmall ? a : b, big = aSmall ? b : a;
            Vector3 c = small.WorldCenter, q = big.ClosestPoint(c), n;
            float depth, dist = (c - q).magnitude;
            if (dist > 1e-5f)
            {
                n = (c - q) / dist;
                depth = small.Extent(n) - dist;
            }
            else
            {
                float inside = big.Exit(c, out n);
                depth = small.Extent(n) + inside;
            }
            point = q;
            if (depth < -1e-3f) return false;
            if (a.isTrigger || b.isTrigger) return true;
            Rigidbody rs = aSmall ? ra : rb, rg = aSmall ? rb : ra;
            bool moveS = rs != null && !rs.isKinematic, moveG = rg != null && !rg.isKinematic;
            float share = moveS && moveG ? 0.5f : 1f;
            if (moveS) Separate(rs, n, depth * share);
            if (moveG) Separate(rg, -n, depth * share);
            return true;
        }

        static void Separate(Rigidbody r, Vector3 n, float depth)
        {
            if (depth > 0f) r.transform.position += n * depth;
            float into = Vector3.Dot(r.velocity, n);
            if (into < 0f) r.velocity -= n * into;
        }

        static void Report(Collider a, Collider b, string phase, Vector3 point)
        {
            // An exit carries no contact, as in the engine.
            ContactPoint[] contacts = phase == "Exit" ? new ContactPoint[0] : new[] { new ContactPoint { point = point } };
            Notify(a, "OnCollision" + phase, new Collision { gameObject = b.gameObject, collider = b, contacts = contacts });
            Notify(b, "OnCollision" + phase, new Collision { gameObject = a.gameObject, collider = a, contacts = contacts });
        }

        static void Notify(Collider c, string message, object arg)
        {
            if (c.m_destroyed) return;
            Engine.SendToObject(c.gameObject, message, arg);
            Rigidbody r = c.attachedRigidbody;
            if (r != null && r.gameObject != c.gameObject) Engine.SendToObject(r.gameObject, message, arg);
        }
    }
}
