// Stand-in for the engine's (legacy) Animation (not the real engine): animates nothing.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            return true;
        }

        public void CrossFade(string animation)
        {
        }
    }
}
