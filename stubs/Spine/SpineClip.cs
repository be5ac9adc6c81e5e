// Stand-in for Spine's skeleton data (not the real plug-in): one animation the host defines, its length and its timed events.
using System;

namespace Spine
{
    // Serializable with plain arrays, so Instantiate copies it with the prefab.
    [Serializable]
    public class SpineClip
    {
        public string name;
        public float duration;
        // Event names and their times, in time order.
        public string[] eventNames = new string[0];
        public float[] eventTimes = new float[0];
    }
}
