using UnityEngine;

// The end of the settings panel's "CloseSetting" clip: as in the scene, it leaves the panel and its fake back hidden.
public class SettingPanelClip : MonoBehaviour
{
    public GameObject fakeBack;

    public void EndCloseSetting()
    {
        fakeBack.SetActive(false);
        gameObject.SetActive(false);
    }
}
