// Stand-in for the engine's UnityEvent<T0, T1> (not the real engine): only a base of the mini-games' event types, which nothing adds to or invokes.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0, T1>
    {
    }
}
