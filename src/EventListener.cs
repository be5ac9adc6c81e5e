using UnityEngine.Events;

/// <summary>
/// Hooks a handler to a UI event from code.
/// </summary>
public static class EventListener
{
    public static void AddEvent(UnityEvent unityEvent, UnityAction action)
    {
        unityEvent.AddListener(action);
    }
}
