// Stand-in for the engine's Collider2D (not the real engine): an axis-aligned box at transform.position; pairs that start to overlap get OnCollisionEnter2D.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        // Pairs (lower instance id first) that overlapped in the last frame.
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Unscaled width and height of the box around the shape.
        internal abstract Vector2 Extent { get; }

        // The world box, scaled by the absolute lossy scale.
        void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector3 s = transform.lossyScale;
            float sx = System.Math.Abs(s.x), sy = System.Math.Abs(s.y);
            Vector2 center = transform.position;
            Vector2 half = new Vector2(Extent.x * sx / 2f, Extent.y * sy / 2f);
            min = center - half;
            max = center + half;
        }

        // Once a frame: enabled colliders on active scene objects. A pair of different objects that
        // overlaps now but did not last frame sends OnCollisionEnter2D to every script on each side
        // (disabled ones too, as in the engine), describing the other side, with the contact point in
        // the middle of the overlap.
        internal static void Step()
        {
            List<Collider2D> all = Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<Collider2D>()
                .Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var enters = new List<(Collider2D, Collider2D, Vector2)>();
            for (int i = 0; i < all.Count; i++)
            {
                all[i].Bounds(out Vector2 minA, out Vector2 maxA);
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    b.Bounds(out Vector2 minB, out Vector2 maxB);
                    if (a.gameObject == b.gameObject || minA.x >= maxB.x || minB.x >= maxA.x || minA.y >= maxB.y || minB.y >= maxA.y)
                    {
                        continue;
                    }
                    var pair = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                    now.Add(pair);
                    if (!touching.Contains(pair))
                    {
                        var point = new Vector2((System.Math.Max(minA.x, minB.x) + System.Math.Min(maxA.x, maxB.x)) / 2f,
                            (System.Math.Max(minA.y, minB.y) + System.Math.Min(maxA.y, maxB.y)) / 2f);
                        enters.Add((pair.Item1, pair.Item2, point));
                    }
                }
            }
            touching = now;
            foreach ((Collider2D a, Collider2D b, Vector2 point) in enters)
            {
                Send(a, b, point);
                Send(b, a, point);
            }
        }

        static void Send(Collider2D self, Collider2D other, Vector2 point)
        {
            if (self.destroyed || other.destroyed)
            {
                return;
            }
            var collision = new Collision2D(other, point);
            foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().Where(m => m.awoken).ToArray())
            {
                Engine.Call(mb, "OnCollisionEnter2D", collision);
            }
        }
    }
}
