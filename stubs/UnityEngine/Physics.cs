// Stand-in for the Unity engine's physics: box colliders, the character controller and sphere overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // A box of the given size around its object.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal bool Touches(Collider o)
        {
            Vector3 d = transform.position - o.transform.position;
            return Math.Abs(d.x) <= (size.x + o.size.x) / 2 && Math.Abs(d.y) <= (size.y + o.size.y) / 2 && Math.Abs(d.z) <= (size.z + o.size.z) / 2;
        }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;
        HashSet<Collider> inside = new HashSet<Collider>();

        // Moves its object, stops the fall at the ground (y = 0) and enters trigger boxes.
        public void Move(Vector3 motion)
        {
            // Only y = 0 stops the motion, whereas Unity's Move also stops at other colliders.
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded)
                p.y = 0;
            transform.position = p;
            foreach (Collider t in Physics.Colliders().Where(c => c.isTrigger).ToList())
            {
                if (!Touches(t))
                    inside.Remove(t);
                else if (inside.Add(t))
                    foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>())
                        Engine.Call(b, "OnTriggerEnter");
            }
        }
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Colliders()
        {
            return Engine.Scene.SelectMany(g => g.components).OfType<Collider>();
        }

        // The colliders whose box the sphere touches.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c =>
            {
                Vector3 p = c.transform.position, h = c.size * 0.5f;
                float dx = Math.Max(Math.Abs(position.x - p.x) - h.x, 0), dy = Math.Max(Math.Abs(position.y - p.y) - h.y, 0), dz = Math.Max(Math.Abs(position.z - p.z) - h.z, 0);
                return dx * dx + dy * dy + dz * dz <= radius * radius;
            }).ToArray();
        }
    }
}
