/*
 * Builds the home screen each time it opens. It lights the achievement, daily and VIP badges when
 * something is revealed but unclaimed, and renders the daily list ahead of time. It also moves
 * side buttons for screen layout 6 and sets the hero buttons from the chosen hero and its unlock
 * state. Awake calls Open directly, so every singleton it reads must exist by then. OnSetting
 * toggles the settings panel, and Close clears the hero highlights.
 */
using System.Collections;
using Core.Model;
using UnityEngine;
using UnityEngine.UI;

public class FormHome : FormBase
{
    public Image img_FakeBack;
    public Image img_hero;
    public Image img_SaleShop;
    public Text txt_Sale;
    public GameObject pn_runSetting;
    public GEAnimHome animHome;
    public UIManager UiManager;
    public GameObject eff_Hero;
    public GameObject notifi_Vip, notifi_daily, notifi_archivement;
    public GameObject[] obj_Heroes;
    public Image btn_Goku, btn_Vegeta;
    public Sprite[] lst_ImgSelectGoku, lst_ImgSelectVegeta;
    public bool isShowSetting=false;
    public Button btnSaleHeroes;
    public RectTransform btnDaily,btnArchive,btnSpin,btnSetting,pnSetting, img_Nen;
    public GameObject popup_NotUnlock;
    protected override void Start()
    {
        base.Start();
       
    }
    protected override void Awake()
    {
        Open();
    }
   
    // Open the FormHome

    public override void Open()
    {

        UiManager.img_light.SetActive(false);
        // Stops at the first achievement that is revealed but not claimed. Open only switches
        // badges on; FormDailyReward.Close clears the daily one.
        for (int i = 0; i < AchievementData.instance.lst.Count; i++)
        {
            var item = AchievementData.instance.lst[i];
            if (item.IsRevaled == 1 && item.IsClaimed==0)
            {
                notifi_archivement.SetActive(true);
                break;
            }
        }
        /*Daily reward*/
        UiManager.formDailyReward.RenderItemAll(DailyrewardData.instance.lst);
        for (int i = 0; i < DailyrewardData.instance.lst.Count; i++)
        {
            var item = DailyrewardData.instance.lst[i];
            if (item.IsReveal == 1 && item.IsClaim==0)
            {
                notifi_daily.SetActive(true);
                break;
            }
        }
        // Any exception from loading VIP data or from indexing lst_VipClass by vipPoint_Current is
        // logged, and the rest of Open still runs.
        try
        {
            UiManager.formVip.LoadData(false);
            if (UiManager.formVip.lst_VipClass[UiManager.formVip.vipPoint_Current].isRevealed == 1
                && UiManager.formVip.lst_VipClass[UiManager.formVip.vipPoint_Current].isClaim == 0)
            {
                notifi_Vip.SetActive(true);
            }
        }
        catch 
        {
            Debug.Log("failed load data vip");
        }
        

        base.Open();
        popup_NotUnlock.SetActive(false);
        // Layout 6 gives these side elements fixed x positions and keeps their y.
        if (SetAspectRatio.current.indexScreen == 6)
        {
            btnSpin.anchoredPosition = new Vector2(119, btnSpin.anchoredPosition.y);
            btnArchive.anchoredPosition = new Vector2(118, btnArchive.anchoredPosition.y);
            btnDaily.anchoredPosition = new Vector2(118, btnDaily.anchoredPosition.y);
            btnSetting.anchoredPosition = new Vector2(119, btnSetting.anchoredPosition.y);
            pnSetting.anchoredPosition = new Vector2(119, pnSetting.anchoredPosition.y);
            img_Nen.anchoredPosition = new Vector2(118, img_Nen.anchoredPosition.y);
        }
        // propo_sale is shown as a percentage: 30 gives "30%".
        if (CC_Interface.Current.saleEnable == 1)
        {
            img_SaleShop.gameObject.SetActive(true);
            txt_Sale.text = CC_Interface.Current.propo_sale + "%";
        }
        // Hero 1 gets the selected sprite and children 1 and 3 on its button. The other button
        // shows child 6 when GetUnlockTransform(2) returns 0 and hides it otherwise.
        if (ConfigManager.instance.IndexHero == 1)
        {
            btn_Goku.transform.GetChild(0).GetComponent<Image>().overrideSprite = lst_ImgSelectGoku[1];
            btn_Goku.transform.GetChild(1).gameObject.SetActive(true);
            btn_Goku.transform.GetChild(3).gameObject.SetActive(true);
            var unlock = DataManager.GetUnlockTransform(2);
          
            if (unlock == 0)
            {
                btn_Vegeta.transform.GetChild(0).GetComponent<Image>().overrideSprite = lst_ImgSelectVegeta[0];
                btn_Vegeta.transform.GetChild(6).gameObject.SetActive(true);
            }
            else
            {
                btn_Vegeta.transform.GetChild(0).GetComponent<Image>().overrideSprite = lst_ImgSelectVegeta[0];
                btn_Vegeta.transform.GetChild(6).gameObject.SetActive(false);
            }
        }
        else if (ConfigManager.instance.IndexHero == 2)
        {
            // Hero 2 gets its selected look only when GetUnlockTransform(2) is 1. Otherwise only
            // child 6 on its button is shown.
            var unlock = DataManager.GetUnlockTransform(2);
            if (unlock == 1)
            {
                btn_Vegeta.transform.GetChild(0).GetComponent<Image>().overrideSprite = lst_ImgSelectVegeta[1];
                btn_Goku.transform.GetChild(0).GetComponent<Image>().overrideSprite = lst_ImgSelectGoku[0];
                btn_Vegeta.transform.GetChild(1).gameObject.SetActive(true);
                btn_Vegeta.transform.GetChild(3).gameObject.SetActive(true);
                btn_Vegeta.transform.GetChild(6).gameObject.SetActive(false);
            }
            else
            {
                btn_Vegeta.transform.GetChild(6).gameObject.SetActive(true);
            }
        }
        // Runs only while the cover is up. After 0.5 seconds it turns clicks on for this form and
        // the tab bar and leaves the cover active.
        if (UiManager.img_HideTabs.gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayOpenblockform());
        }
        // The sale button appears when the flag for the next level is set: LvChar 2 reads
        // sale_trans_goku_id_3. OpenBuySaleHeroes uses the same LvChar + 1.
        if (PlayerPrefs.GetInt("sale_trans_goku_id_" + (ConfigManager.instance.LvChar + 1)) == 1)
        {
            btnSaleHeroes.gameObject.SetActive(true);
        }
    }
    IEnumerator DelayOpenblockform()
    {
        yield return new WaitForSeconds(0.5f);
        this.cgForm.blocksRaycasts = true;
        UiManager.formTab.cgForm.blocksRaycasts = true;
        UiManager.img_HideTabs.gameObject.SetActive(true);
    }
    public void OpenBuySaleHeroes()
    {
        UiManager.formBuySales.idTransHero = ConfigManager.instance.LvChar + 1;
        UiManager.formBuySales.Open();

    }
    IEnumerator DelayAniHero(float t)
    {
        yield return new WaitForSeconds(t);
    }
    /// <summary>
    /// Clears children 1 and 3 on both hero buttons so the next Open redraws the selection, and
    /// resets indexCheat.
    /// </summary>
    public override void Close()
    {
        btn_Vegeta.transform.GetChild(1).gameObject.SetActive(false);
        btn_Vegeta.transform.GetChild(3).gameObject.SetActive(false);
        btn_Goku.transform.GetChild(1).gameObject.SetActive(false);
        btn_Goku.transform.GetChild(3).gameObject.SetActive(false);
        UiManager.indexCheat = 0;
        base.Close();
    }

    /// <summary>
    /// Opening shows img_FakeBack, the cover and pn_runSetting. Closing plays CloseSetting and
    /// hides the cover, but does not deactivate img_FakeBack or pn_runSetting here.
    /// </summary>
    public void OnSetting()
    {
    
            UiManager.PlaySoundClick();
            if (!isShowSetting)
            {
                isShowSetting = true;
                img_FakeBack.gameObject.SetActive(true);
                UiManager.img_HideTabs.gameObject.SetActive(true);
                pn_runSetting.SetActive(true);
              
            }
            else
            {
                isShowSetting = false;
                UIManager.instance.animPnSetting.Play("CloseSetting");
                UiManager.img_HideTabs.gameObject.SetActive(false);
              
            }
        
    }
}
