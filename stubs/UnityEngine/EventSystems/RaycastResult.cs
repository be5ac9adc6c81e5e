// Stand-in for the engine's RaycastResult (not the real engine): a UI element under the pointer (there never is one).
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
    }
}
