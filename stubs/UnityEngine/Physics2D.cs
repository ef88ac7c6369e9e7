// Stand-in for the Unity engine (UnityEngine): 2D colliders as axis-aligned boxes, raycasts and the
// physics step's trigger and collision messages. Nothing is pushed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal (float x0, float y0, float x1, float y1) Box()
        {
            Vector3 scale = transform.localScale, at = transform.position;
            float sx = Math.Abs(scale.x), sy = Math.Abs(scale.y);
            float cx = at.x + offset.x * sx, cy = at.y + offset.y * sy;
            return (cx - size.x * sx / 2, cy - size.y * sy / 2, cx + size.x * sx / 2, cy + size.y * sy / 2);
        }
    }

    public enum RigidbodyConstraints2D { None, FreezeAll }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Vector2 point;
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static bool Live(BoxCollider2D box) => !box.destroyed && box.enabled && box.gameObject.activeInHierarchy;

        static List<BoxCollider2D> Boxes()
        {
            var boxes = new List<BoxCollider2D>();
            foreach (GameObject go in Player.objects)
                foreach (Component c in go.components)
                    if (c is BoxCollider2D box && Live(box)) boxes.Add(box);
            return boxes;
        }

        // The nearest box on the mask along the ray; a ray that starts inside a box hits it at the origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            Vector3 d = Vector3.Normalize(direction);
            var hit = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            foreach (BoxCollider2D box in Boxes())
            {
                // The default mask of -1 lets every layer through, Ignore Raycast included, which
                // Unity's default mask leaves out.
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                var (x0, y0, x1, y1) = box.Box();
                float enter = 0, leave = float.PositiveInfinity;
                if (!Slab(origin.x, d.x, x0, x1, ref enter, ref leave) || !Slab(origin.y, d.y, y0, y1, ref enter, ref leave)) continue;
                if (enter <= distance && enter < nearest)
                {
                    nearest = enter;
                    hit = new RaycastHit2D { point = new Vector2(origin.x + d.x * enter, origin.y + d.y * enter), collider = box };
                }
            }
            return hit;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float leave)
        {
            if (Math.Abs(direction) < 1e-6f) return origin >= min && origin <= max;
            float t0 = (min - origin) / direction, t1 = (max - origin) / direction;
            enter = Math.Max(enter, Math.Min(t0, t1));
            leave = Math.Min(leave, Math.Max(t0, t1));
            return enter <= leave;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            var (ax0, ay0, ax1, ay1) = a.Box();
            var (bx0, by0, bx1, by1) = b.Box();
            return ax0 < bx1 && bx0 < ax1 && ay0 < by1 && by0 < ay1;
        }

        internal static void Step()
        {
            List<BoxCollider2D> boxes = Boxes();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    // Overlapping boxes on different objects get messages whether or not either
                    // has a Rigidbody2D, which Unity requires on at least one of them.
                    if (a.gameObject == b.gameObject || !Live(a) || !Live(b) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    Send(a, b, contacts.Contains((a, b)) ? "Stay" : "Enter");
                }
            foreach (var (a, b) in contacts)
                if (!now.Contains((a, b))) Send(a, b, "Exit");
            contacts = now;
        }

        static void Send(BoxCollider2D a, BoxCollider2D b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.Deliver("OnTrigger" + phase + "2D", b);
                b.gameObject.Deliver("OnTrigger" + phase + "2D", a);
            }
            else
            {
                a.gameObject.Deliver("OnCollision" + phase + "2D", new Collision2D { gameObject = b.gameObject });
                b.gameObject.Deliver("OnCollision" + phase + "2D", new Collision2D { gameObject = a.gameObject });
            }
        }
    }
}
