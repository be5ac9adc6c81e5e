// Stand-in for the engine's CircleCollider2D (not the real engine): a circle, tested by the square around it.
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        [field: SerializeField] public float radius { get; set; } = 0.5f;

        internal override Vector2 Extent
        {
            get { return new Vector2(radius * 2f, radius * 2f); }
        }
    }
}
