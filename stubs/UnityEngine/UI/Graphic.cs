// Stand-in for the engine's UI Graphic (not the real engine): a UI element with a color, drawn nowhere.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : MonoBehaviour
    {
        [field: SerializeField] public Color color { get; set; } = Color.white;
    }
}
