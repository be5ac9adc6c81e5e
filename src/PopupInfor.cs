using UnityEngine;

/// <summary>
/// Message popup. strInfor writes the message, so it can be set before or after Open; isSuccess
/// shows the success look for this opening only.
/// </summary>
public class PopupInfor : PopupBase
{
    public GameObject obj_Success;

    public string strInfor
    {
        get { return txtInfor.text; }
        set { txtInfor.text = value; }
    }

    public override void Open()
    {
        obj_Success.SetActive(isSuccess);
        base.Open();
    }

    public override void Close()
    {
        isSuccess = false;
        base.Close();
        // Closing the respawn message after the save-me video revives the hero.
        GameManager gm = GameManager.instance;
        if (gm != null && gm.isCanReborn)
        {
            gm.isCanReborn = false;
            gm.formSaveMe.pauseRun = false;
            gm.RebornHero();
        }
    }
}
