// Stand-in for UI Extensions' HorizontalScrollSnap (not the real plug-in): a page index that steps at once within its pages.
namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public int StartingScreen;
        public int _currentPage;
        // The pages: the children of content (the host sets it).
        public Transform content;

        public void NextScreen()
        {
            if (_currentPage < content.childCount - 1)
            {
                _currentPage++;
            }
        }

        public void PreviousScreen()
        {
            if (_currentPage > 0)
            {
                _currentPage--;
            }
        }
    }
}
