// Stand-in for the engine's UI Text (not the real engine): a label's text.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [field: SerializeField] public string text { get; set; } = "";
    }
}
