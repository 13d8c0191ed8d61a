// Stand-in for the engine: 2D physics with boxes only. Bodies move by their velocity; there is no
// gravity and no collision response. Rotation does not turn a box.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool isTrigger;

        /// <summary>
        /// The body on this object or its nearest parent.
        /// </summary>
        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D found = t.GetComponent<Rigidbody2D>();
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// A box of size world units, centred on its object.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal Vector2 min { get { return (Vector2)transform.position - size / 2f; } }
        internal Vector2 max { get { return (Vector2)transform.position + size / 2f; } }

        internal bool Touches(BoxCollider2D other)
        {
            return min.x <= other.max.x && other.min.x <= max.x && min.y <= other.max.y && other.min.y <= max.y;
        }
    }

    public class Collision2D
    {
        /// <summary>
        /// The other object in the contact.
        /// </summary>
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// An impulse on a body of mass 1 adds the force to its velocity at once.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force;
        }
    }

    public struct LayerMask
    {
        private static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
        private static readonly Dictionary<string, int> ownLayers = new Dictionary<string, int>();

        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }

        /// <summary>
        /// The built-in layers keep their numbers; the project's own names are numbered from 8 in
        /// the order they are first asked for.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            int index = Array.IndexOf(builtIn, layerName);
            if (index >= 0)
            {
                return index;
            }
            if (!ownLayers.TryGetValue(layerName, out index))
            {
                index = 8 + ownLayers.Count;
                ownLayers[layerName] = index;
            }
            return index;
        }
    }

    public static class Physics2D
    {
        internal static List<BoxCollider2D> ActiveBoxes()
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject go in FrameLoop.objects)
            {
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (box != null && go.activeInHierarchy)
                {
                    boxes.Add(box);
                }
            }
            return boxes;
        }

        /// <summary>
        /// The nearest box on the layers in layerMask that the segment meets; a box that holds the
        /// origin is met at once, and a zero direction asks which box holds the origin.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            RaycastHit2D nearest = new RaycastHit2D();
            float nearestDistance = float.PositiveInfinity;
            Vector2 unit = direction.normalized;
            foreach (BoxCollider2D box in ActiveBoxes())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0)
                {
                    continue;
                }
                float enter = 0f;
                float exit = distance;
                if (!Slab(origin.x, unit.x, box.min.x, box.max.x, ref enter, ref exit)
                    || !Slab(origin.y, unit.y, box.min.y, box.max.y, ref enter, ref exit))
                {
                    continue;
                }
                if (enter < nearestDistance)
                {
                    nearestDistance = enter;
                    nearest.collider = box;
                    nearest.point = origin + unit * enter;
                }
            }
            return nearest;
        }

        /// <summary>
        /// Narrows [enter, exit] to where the ray lies between min and max on one axis.
        /// </summary>
        private static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (direction == 0f)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / direction;
            float t2 = (max - origin) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (BoxCollider2D box in ActiveBoxes())
            {
                Vector2 closest = new Vector2(Math.Clamp(point.x, box.min.x, box.max.x), Math.Clamp(point.y, box.min.y, box.max.y));
                if (Vector2.Distance(point, closest) <= radius)
                {
                    found.Add(box);
                }
            }
            return found.ToArray();
        }
    }
}
