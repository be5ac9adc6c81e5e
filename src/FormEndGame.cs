/*
 * End-of-match screen. Open picks a more-games icon, shows the sale-heroes button when the next
 * character level is flagged for sale, lights the badge for unclaimed daily rewards, and chooses
 * sprites by win or loss. BackHome, BackMap and BackShop set the loading scene index, destroy the
 * achievement data object, open the loading form and close. Close destroys the ConfigManager
 * object, so each of these exits discards it.
 */
using Core.Model;
using Core.Util;
using UnityEngine;
using UnityEngine.UI;

public class FormEndGame : FormBase
{
    public Text txt_GoldEarns, txt_GoldLevel, txt_GoldTotal, txt_Level;

    public Image img_Title, img_Hero;

    /// <summary>
    /// In CheckWinOrLose, index 0 of each array is used on a loss and index 1 on a win.
    /// </summary>
    public Sprite[] sprTitles, sprVegeta, sprHero;
    public GEAnim[] lstGeAnim;

    public Button btn_VideoCoin;
    public Image img_chugnnhan;
    public Image imgMoregame;
    public Image img_Notify;

    private AchievementData achieData;

    private void Start()
    {
        if (achieData == null)
        {
            achieData = AchievementData.instance;
        }
    }

    public override void Open()
    {
        base.Open();

        CC_Interface.Current.RandomIconMoregame(imgMoregame);

        var gameManager = GameManager.instance;

        // The key suffix is LvChar + 1, the same key that GameManager.CheckSaleTransforms sets to
        // 1 when it offers a sale.
        if (PlayerPrefs.GetInt("sale_trans_goku_id_" + (ConfigManager.instance.LvChar + 1),0) == 1)
        {
            gameManager.btn_SaleHeroes.gameObject.SetActive(true);
        }

        CheckDaily();

        CheckWinOrLose();
    }

    public void CheckDaily()
    {
        GameManager.instance.formDaily.RenderItemAll(DailyrewardData.instance.lst);

        // Stops at the first revealed but unclaimed reward; this method only ever switches the
        // badge on.
        for (int i = 0; i < DailyrewardData.instance.lst.Count; i++)
        {
            var item = DailyrewardData.instance.lst[i];
            if ((item.IsReveal == 1) && (item.IsClaim == 0))
            {
                img_Notify.gameObject.SetActive(true);
                break;
            }
        }
    }

    public void OnClickBuyHereosSale()
    {
        GameManager.instance.formBuyHeroes.idTransHero = ConfigManager.instance.LvChar + 1;
        GameManager.instance.formBuyHeroes.Open();
    }

    public void WatchVideo()
    {
        CC_Interface.Current.ShowVideoAd(6);
    }

    public void CheckWinOrLose()
    {
        img_Title.overrideSprite = GameManager.instance.isWin ? sprTitles[1] : sprTitles[0];

        // IndexHero 1 uses sprHero and 2 uses sprVegeta; any other value leaves the hero image as
        // it was.
        if (ConfigManager.instance.IndexHero == 1)
        {
            img_Hero.overrideSprite = GameManager.instance.isWin ? sprHero[1] : sprHero[0];
        }
        else if(ConfigManager.instance.IndexHero == 2)
        {
            img_Hero.overrideSprite = GameManager.instance.isWin ? sprVegeta[1] : sprVegeta[0];
        }
    }

    public void BackHome()
    {
        // BackMap uses 2 and BackShop uses 1; otherwise the three navigation methods do the same
        // steps.
        LoadSceneManager.current.indexLoad = 0; 
        GameManager.instance.soundUI.PlayListSoundUi(2);

        if (achieData != null)
        {
            Destroy(achieData.gameObject);
        }
        GameManager.instance.formLoadingGame.Open();
        Close();
    }

    public void OpenDailyTask()
    {
        GameManager.instance.soundUI.PlayListSoundUi(2);
        GameManager.instance.formDaily.Open();
    }

    public void CloseDaily()
    {
        // Closes the daily form only when it is fully visible, with alpha exactly 1.
        if (GameManager.instance.formDaily.cgForm.alpha == 1)
        {
            GameManager.instance.formDaily.Close();
        }
    }

    public void BackMap()
    {
        LoadSceneManager.current.indexLoad = 2;

        GameManager.instance.soundUI.PlayListSoundUi(2);

        if (achieData != null)
        {
            Destroy(achieData.gameObject);
        }
        GameManager.instance.formLoadingGame.Open();
        Close();
    }

    public void BackShop()
    {
        LoadSceneManager.current.indexLoad = 1;

        GameManager.instance.soundUI.PlayListSoundUi(2);
        if (achieData != null)
        {
            Destroy(achieData.gameObject);
        }

        GameManager.instance.formLoadingGame.Open();
        Close();
    }

    public override void Close()
    {
        Destroy(ConfigManager.instance.gameObject);
        base.Close();
    }

    public void OnclickMoregame()
    {
        CC_Interface.Current.clickMoreGame();
    }
}
