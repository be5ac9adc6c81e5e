// Stand-in for the engine's UnityAction delegates (not the real engine): the listeners of UnityEvent.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);
}
