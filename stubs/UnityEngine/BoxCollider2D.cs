// Stand-in for the engine's BoxCollider2D (not the real engine): a box of size.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        [field: SerializeField] public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override Vector2 Extent
        {
            get { return size; }
        }
    }
}
