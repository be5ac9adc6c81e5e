// Stand-in for the engine's CapsuleCollider (not the real engine): a 3D capsule; its sizes are only kept.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        [field: SerializeField] public float height { get; set; } = 2f;
    }
}
