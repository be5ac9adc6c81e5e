// Stand-in for GUI Animator's GEAnimSystem (not the real plug-in): turns the buttons under an object on or off.
using UnityEngine;
using UnityEngine.UI;

public class GEAnimSystem : MonoBehaviour
{
    static GEAnimSystem instance;

    // Made on first use (and again after Engine.Reset), kept across scenes.
    public static GEAnimSystem Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("GEAnimSystem");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<GEAnimSystem>();
            }
            return instance;
        }
    }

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
