// Stand-in for the engine's RaycastHit (not the real engine): what a 3D ray hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }
}
