// Stand-in for the engine's AsyncOperation (not the real engine): a scene load that finishes over a few frames.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }

        public float progress { get; internal set; }
    }
}
