// Stand-in for the engine's ContactPoint2D (not the real engine): where two 2D colliders touch.
namespace UnityEngine
{
    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }
}
