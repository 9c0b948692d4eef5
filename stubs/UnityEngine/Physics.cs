/*
 * Stands in for the Unity engine's 2D physics: bodies that move by their velocity, axis-aligned
 * box colliders and raycasts. There is no collision response.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 between = transform.position - other.transform.position;
            return Math.Abs(between.x) < (size.x + other.size.x) / 2 && Math.Abs(between.y) < (size.y + other.size.y) / 2;
        }

        // How far along the ray it enters the box; -1 when it misses or starts inside.
        internal float Entry(Vector2 origin, Vector2 direction)
        {
            Vector3 from = (Vector3)origin - transform.position;
            float enter = float.MinValue;
            float exit = float.MaxValue;
            float[] start = { from.x, from.y };
            float[] way = { direction.x, direction.y };
            float[] half = { size.x / 2, size.y / 2 };
            for (int axis = 0; axis < 2; axis++)
            {
                if (Math.Abs(way[axis]) < 1e-6f)
                {
                    if (Math.Abs(start[axis]) >= half[axis])
                    {
                        return -1;
                    }
                    continue;
                }
                float near = (-half[axis] - start[axis]) / way[axis];
                float far = (half[axis] - start[axis]) / way[axis];
                enter = Math.Max(enter, Math.Min(near, far));
                exit = Math.Min(exit, Math.Max(near, far));
            }
            return enter <= exit && enter >= 0 ? enter : -1;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The nearest collider that the ray enters within distance; colliders holding the origin are left out.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 way = direction.normalized;
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D box in Engine.Active<BoxCollider2D>().Where(c => c.enabled))
            {
                float entry = box.Entry(origin, way);
                if (entry >= 0 && entry <= distance && entry < nearest)
                {
                    nearest = entry;
                    hit.collider = box;
                }
            }
            return hit;
        }
    }
}
