// Stand-in for the Unity engine: bodies, box colliders, rays and the top-down camera.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    // An axis-aligned box centred on the object's position.
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min { get { return transform.position - size * 0.5f; } }
        internal Vector3 max { get { return transform.position + size * 0.5f; } }

        // Strict overlap: touching boxes do not overlap.
        internal bool Overlaps(BoxCollider o)
        {
            return min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            Engine.ignored.Add((collider1, collider2));
        }

        // The nearest box that the ray enters within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (BoxCollider box in Engine.objects.SelectMany(o => o.components.OfType<BoxCollider>()))
            {
                float near = 0, far = maxDistance;
                Slab(ray.origin.x, ray.direction.x, box.min.x, box.max.x, ref near, ref far);
                Slab(ray.origin.y, ray.direction.y, box.min.y, box.max.y, ref near, ref far);
                Slab(ray.origin.z, ray.direction.z, box.min.z, box.max.z, ref near, ref far);
                if (near <= far && near < best) best = near;
            }
            if (best == float.MaxValue) return false;
            hitInfo.point = ray.origin + ray.direction * best;
            return true;
        }

        // Narrows [near, far] to where the ray lies between lo and hi on one axis.
        static void Slab(float origin, float direction, float lo, float hi, ref float near, ref float far)
        {
            if (direction == 0)
            {
                if (origin < lo || origin > hi) far = -1;
                return;
            }
            float t1 = (lo - origin) / direction, t2 = (hi - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
        }
    }

    // A top-down orthographic view of an 800×600 screen, 20 pixels a world unit.
    public class Camera : Component
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (pos.x - 400) / 20, c.y, c.z + (pos.y - 300) / 20), new Vector3(0, -1, 0));
        }
    }
}
