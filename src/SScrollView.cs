using UnityEngine;
using UnityEngine.UI.Extensions;

/// <summary>
/// The hero shop's level list.
/// </summary>
public class SScrollView : MonoBehaviour
{
    public ScrollPositionController scrollPosition;

    public void GoToIndex(int index)
    {
        scrollPosition.ScrollTo(index, 0.3f);
    }

    // Back to the first level when the shop opens again.
    public void ResetOn()
    {
        scrollPosition.ScrollTo(0, 0.3f);
    }

    // Back to the first level at once when another hero is chosen.
    public void ResetPosition()
    {
        scrollPosition.ScrollTo(0, 0);
    }
}
