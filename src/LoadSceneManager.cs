using UnityEngine;

/// <summary>
/// Made in the GamePlay scene and kept across scenes, so the menu knows what to open after a
/// match. FormLoading removes the old one before the next match makes a new one.
/// </summary>
public class LoadSceneManager : MonoBehaviour
{
    public static LoadSceneManager current;
    // Form the menu opens after a match: 0 home, 1 hero shop, 2 map.
    public int indexLoad;
    // 1 after a lost match: the map offers PopupRemoveDown to the hero idHeroCanShow.
    public int isCheckShowRemove;
    public int idHeroCanShow;

    void Awake()
    {
        current = this;
        DontDestroyOnLoad(gameObject);
    }

    public void DestroyObj()
    {
        current = null;
        Destroy(gameObject);
    }
}
