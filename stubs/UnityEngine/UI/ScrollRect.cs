// Stand-in for the engine's UI ScrollRect (not the real engine): whether it scrolls sideways.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        [field: SerializeField] public bool horizontal { get; set; } = true;
    }
}
