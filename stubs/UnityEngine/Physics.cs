// Stand-in for the engine (UnityEngine), not the real engine: plain physics. Bodies move by their
// velocity, no gravity; colliders are spheres that send trigger and collision messages; rays hit
// the nearest sphere.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool freezeRotation;

        /// <summary>A force over mass for one physics step.</summary>
        public void AddForce(Vector3 force) { velocity += force / mass * Time.fixedDeltaTime; }

        /// <summary>Pushes away from the explosion, fading to nothing at its radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance > explosionRadius) return;
            AddForce((distance > 0f ? away / distance : Vector3.up) * explosionForce * (1f - distance / explosionRadius));
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>Objects on this layer are not hit by rays, as in the engine.</summary>
        public const int IgnoreRaycastLayer = 2;
        internal static readonly HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Host.Components<Rigidbody>())
                body.transform.position += body.velocity * dt;
            List<SphereCollider> all = Host.Components<SphereCollider>();
            touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    SphereCollider a = all[i], b = all[j];
                    bool overlap = Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Parting pairs are dropped silently in this stub, unlike Unity, which sends
                    // OnTriggerExit or OnCollisionExit.
                    if (!overlap) { touching.Remove((a, b)); continue; }
                    // Any two spheres raise events here, unlike Unity, which needs a Rigidbody on
                    // one of them.
                    if (touching.Add((a, b)))
                    {
                        if (trigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
                        else
                        {
                            Send(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                            Send(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                        }
                    }
                    if (trigger) { Send(a, "OnTriggerStay", b); Send(b, "OnTriggerStay", a); }
                }
        }

        static void Send(Collider to, string message, object argument)
        {
            foreach (MonoBehaviour b in to.gameObject.GetComponents<MonoBehaviour>())
                if (b.isActiveAndEnabled) Host.Call(b, message, argument);
        }

        /// <summary>The nearest sphere that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (SphereCollider c in Host.Components<SphereCollider>().Where(c => c.gameObject.layer != IgnoreRaycastLayer))
            {
                Vector3 fromCentre = ray.origin - c.transform.position;
                float b = Vector3.Dot(fromCentre, ray.direction);
                float discriminant = b * b - (fromCentre.sqrMagnitude - c.radius * c.radius);
                if (discriminant < 0f) continue;
                float root = (float)Math.Sqrt(discriminant);
                // A ray starting inside a sphere hits its far side in this stub, unlike Unity,
                // which ignores such colliders.
                float t = -b - root >= 0f ? -b - root : -b + root;
                if (t >= 0f && t <= maxDistance && t < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = t };
            }
            return hitInfo.collider != null;
        }
    }
}
