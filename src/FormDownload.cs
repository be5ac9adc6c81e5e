/*
 * Popup whose name text and image are filled through CC_Interface on open. The download button
 * reports the click, adds the reward coins to gold, plays a sound and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormDownload : FormBase
{
    public Text txt_nameGame;
    public Image img_Push;

    public override void Open()
    {
        CC_Interface.Current.EnablePushPopup(txt_nameGame, img_Push);
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public void OnclickDownload()
    {
        CC_Interface.Current.ClickDownloadGame();
        ConfigManager.instance.Gold += CC_Interface.Current.DownloadRewardCoins;
        GameManager.instance.soundUI.PlayListSoundUi(6);
        Close();
    }
}
