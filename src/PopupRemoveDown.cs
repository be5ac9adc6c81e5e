using System.Collections;
using UnityEngine;

/// <summary>
/// Offered on the map after a lost match: video 3 puts the lost level back
/// (ConfigManager.RewardSuccessVideo(3) calls DelayCloseRemove). Either way the map shows after.
/// </summary>
public class PopupRemoveDown : PopupBase
{
    public void WatchVideo()
    {
        CC_Interface.Current.ShowVideoAd(3);
    }

    public void DelayCloseRemove()
    {
        StartCoroutine(IEDelayClose(0.5f));
    }

    IEnumerator IEDelayClose(float t)
    {
        yield return new WaitForSeconds(t);
        Close();
        UIManager.instance.formStoryPlay.ShowMapPlay();
    }

    // Declining keeps the lower level.
    public override void OnClickNo()
    {
        base.OnClickNo();
        UIManager.instance.formStoryPlay.ShowMapPlay();
    }

    public override void Close()
    {
        // Offered once per lost match.
        LoadSceneManager.current.isCheckShowRemove = 0;
        base.Close();
    }
}
