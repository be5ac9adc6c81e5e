// Stand-in for UI Extensions' ScrollPositionController (not the real plug-in): scrolling to an item lands on it at once.
namespace UnityEngine.UI.Extensions
{
    public class ScrollPositionController : MonoBehaviour
    {
        public int currentIndex;

        public void ScrollTo(int index, float duration)
        {
            currentIndex = index;
        }
    }
}
