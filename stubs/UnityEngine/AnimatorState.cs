// Stand-in for a state of the engine's animator controller (not the real engine): one clip the host defines and its timed events.
using System;

namespace UnityEngine
{
    // Serializable with plain arrays, so Instantiate copies it with the object.
    [Serializable]
    public class AnimatorState
    {
        public string name;
        // The methods the events call and their times in seconds, in time order.
        public string[] eventMethods = new string[0];
        public float[] eventTimes = new float[0];
    }
}
