// Stand-in for UI Extensions' ScrollPositionController (not the real plug-in): the scroll is only looks; nothing reads where it is.
namespace UnityEngine.UI.Extensions
{
    public class ScrollPositionController : MonoBehaviour
    {
        public void ScrollTo(int index, float duration)
        {
        }
    }
}
