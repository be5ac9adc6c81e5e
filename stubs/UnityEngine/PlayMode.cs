// Stand-in for the engine's PlayMode (not the real engine): how Animation.Play stops other clips.
namespace UnityEngine
{
    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }
}
