// Stand-in for the engine's CanvasGroup (not the real engine): the fade and input switch of a UI branch (nothing is drawn).
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        [field: SerializeField] public float alpha { get; set; } = 1f;

        [field: SerializeField] public bool blocksRaycasts { get; set; } = true;
    }
}
