// Stand-in for GUI Animator's GEAnimSystem (not the real plug-in): turns the buttons under an object on or off.
using UnityEngine;
using UnityEngine.UI;

public class GEAnimSystem
{
    public static readonly GEAnimSystem Instance = new GEAnimSystem();

    // Sets interactable on every Button on trans and below it.
    public void EnableButton(Transform trans, bool enable)
    {
        Button button = trans.GetComponent<Button>();
        if (button != null)
        {
            button.interactable = enable;
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            EnableButton(trans.GetChild(i), enable);
        }
    }
}
