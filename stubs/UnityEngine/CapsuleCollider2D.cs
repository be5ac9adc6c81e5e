// Stand-in for the engine's CapsuleCollider2D (not the real engine): a capsule of size, tested by its box.
namespace UnityEngine
{
    public class CapsuleCollider2D : Collider2D
    {
        [field: SerializeField] public Vector2 size { get; set; } = new Vector2(0.5f, 1f);

        internal override Vector2 Extent
        {
            get { return size; }
        }
    }
}
