// Stand-in for the engine's UI Button (not the real engine): its onClick event (the host's taps call the handlers themselves).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Selectable
    {
        [field: SerializeField] public UnityEvent onClick { get; set; } = new UnityEvent();
    }
}
