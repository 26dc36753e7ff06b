// Stand-in for Unity's physics: colliders overlap by distance in world x/y/z (x/y for the 2D ones), with no
// rotation and no scale. Each step, every overlapping pair where one collider is a trigger sends OnTriggerEnter,
// then OnTriggerStay while it lasts, then OnTriggerExit to the behaviours of both objects. Raycast looks along
// +z from the camera for the nearest collider on a masked layer.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger { get; set; }
        public bool enabled { get; set; } = true;
        internal virtual float Radius => 0;
        internal virtual Vector3 Half => default;
        internal virtual bool Box => false;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override float Radius => radius;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 Half => size * 0.5f;
        internal override bool Box => true;
    }

    public class Collider2D : Collider { }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override float Radius => radius;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override Vector3 Half => new Vector3(size.x / 2, size.y / 2, 0);
        internal override bool Box => true;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public class Camera : Behaviour
    {
        // The screen point is taken as world x/y; the ray points along +z.
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() => Engine.SceneObjects(false)
            .Where(g => g.activeInHierarchy && !g.destroyed)
            .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        /// <summary>
        /// ray.direction is never read here; the test always runs along +z from the origin's x and
        /// y, whereas Unity casts along the given direction.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var c in Live().Where(c => c is not Collider2D && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                var p = c.transform.position;
                float dx = ray.origin.x - p.x, dy = ray.origin.y - p.y, depth;
                if (c.Box)
                {
                    if (Math.Abs(dx) > c.Half.x || Math.Abs(dy) > c.Half.y) continue;
                    depth = c.Half.z;
                }
                else
                {
                    if (dx * dx + dy * dy > c.Radius * c.Radius) continue;
                    depth = MathF.Sqrt(c.Radius * c.Radius - dx * dx - dy * dy);
                }
                if (p.z + depth < ray.origin.z) continue;
                float entry = Math.Max(ray.origin.z, p.z - depth);
                if (entry - ray.origin.z > maxDistance || entry - ray.origin.z >= best) continue;
                best = entry - ray.origin.z;
                hitInfo = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, ray.origin.y, entry) };
            }
            return best != float.MaxValue;
        }

        static bool Overlap(Collider a, Collider b)
        {
            bool flat = a is Collider2D;
            var d = a.transform.position - b.transform.position;
            if (flat) d.z = 0;
            if (a.Box && b.Box)
                return Math.Abs(d.x) < a.Half.x + b.Half.x && Math.Abs(d.y) < a.Half.y + b.Half.y && (flat || Math.Abs(d.z) < a.Half.z + b.Half.z);
            if (!a.Box && !b.Box) return d.magnitude < a.Radius + b.Radius;
            var (box, sphere) = a.Box ? (a, b) : (b, a);
            var c = sphere.transform.position - box.transform.position;
            var gap = new Vector3(Math.Max(Math.Abs(c.x) - box.Half.x, 0), Math.Max(Math.Abs(c.y) - box.Half.y, 0),
                flat ? 0 : Math.Max(Math.Abs(c.z) - box.Half.z, 0));
            return gap.magnitude < sphere.Radius;
        }

        internal static void Step()
        {
            var live = Live();
            var now = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    // No Rigidbody is needed for a trigger pair here, whereas Unity sends trigger
                    // messages only when one of the two objects has a Rigidbody.
                    if ((a is Collider2D) != (b is Collider2D) || a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (Overlap(a, b)) now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            var overlapping = new HashSet<(Collider, Collider)>(now);
            var ended = pairs.Where(p => !overlapping.Contains(p)).ToList();
            foreach (var (a, b) in ended)
            {
                pairs.Remove((a, b));
                Tell(a, "OnTriggerExit", b);
                Tell(b, "OnTriggerExit", a);
            }
            foreach (var (a, b) in now)
            {
                string message = pairs.Add((a, b)) ? "OnTriggerEnter" : "OnTriggerStay";
                Tell(a, message, b);
                Tell(b, message, a);
            }
        }

        static void Tell(Collider to, string message, Collider other)
        {
            if (to.destroyed || !to.gameObject.activeInHierarchy) return;
            if (to is Collider2D) message += "2D";
            // Disabled behaviours get no message here, whereas Unity also sends trigger messages
            // to disabled MonoBehaviours.
            foreach (var m in to.gameObject.components.OfType<MonoBehaviour>().Where(m => m.awoken && m.enabled).ToList())
                Engine.Send(m, message, other);
        }
    }
}
