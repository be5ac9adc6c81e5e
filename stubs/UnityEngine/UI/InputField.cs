// Stand-in for the engine's UI InputField (not the real engine): the text typed in.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [field: SerializeField] public string text { get; set; } = "";
    }
}
