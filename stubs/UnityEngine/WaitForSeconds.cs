// Stand-in for the engine's WaitForSeconds (not the real engine): a coroutine waits that many seconds of scaled time.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
