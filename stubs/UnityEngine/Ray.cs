// Stand-in for the engine's Ray (not the real engine): a ray into the scene; nothing reads it, as there is no 3D world.
namespace UnityEngine
{
    public struct Ray
    {
    }
}
