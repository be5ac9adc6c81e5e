/*
 * Connects the game to rewarded and interstitial ads, in-app purchases, remote settings,
 * cross-promotion icons and Firebase analytics through one scene object reached as
 * CC_Interface.Current. A rewarded video is a three-step exchange: ShowVideoAd stores RewardId,
 * OnRewardAdcallback raises isSuccessWatchVideo, and HandlerCloseVideo either grants the reward
 * chosen by RewardId or falls through to OnFailedAdVideo. A purchase works the same way:
 * PurchaseItem stores ItemId and starts the store request, and the static HandlePurchaseFinished
 * sends the result to the success or error callback, which reads ItemId to pick the product group.
 * Most reward and purchase branches check whether UIManager.instance exists to choose between menu
 * objects and in-game GameManager objects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Core.Model;


public class CC_Interface : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake. Later copies destroy themselves, so the static purchase handler
    /// always reaches this first instance.
    /// </summary>
    public static CC_Interface Current;

    // Reward ids of the free-coins videos, as ShowVideoAd(int) and HandlerCloseVideo use them.
    public static class TypeWatchAds
    {
        public const int FreeCoin = 0;
        public const int FreeGem = 10;
    }

    /// <summary>
    /// Index of the product most recently passed to PurchaseItem. The purchase callbacks read it
    /// later to index lstIAP and to pick the product group, so a second PurchaseItem call before
    /// the result arrives replaces it.
    /// </summary>
    private int ItemId;
    /// <summary>
    /// Reward chosen by the last ShowVideoAd call and read when the video closes or fails. Only one
    /// pending video is tracked, because each call overwrites it.
    /// </summary>
    private int RewardId;

    public float propo_sale;
    public int saleEnable;

    private string UrlMoreGame;
    private string UrlIconMoreGame;

    /// <summary>
    /// Parallel to linkIcon. RandomApp uses the same index in both lists, so linkApp must have at
    /// least one entry and linkIcon at least as many as linkApp.
    /// </summary>
    public List<string> linkApp = new List<string>();

    public List<string> linkIcon = new List<string>();

    private bool isbuy;

    /// <summary>
    /// Handle of the routine started by RandomIconMoregame, kept so StopRandomIcon can end it.
    /// </summary>
    private Coroutine randomIconRoutine;

    public Image IconObj;
    public GameObject PushPopup;
    public Text PushText;
    public int PushEnable;
    public string nameAppPush;
    public string linkAppPush;
    public string linkIconPush;
    public Image iconPushImg;

    public int DownloadRewardCoins = 5000;
    public int RewardDiamond = 10;

    public bool isCheckedVideo;
    /// <summary>
    /// Raised by OnRewardAdcallback and cleared by HandlerCloseVideo when it pays out. The ad must
    /// report success before the close handler runs, or the reward is treated as failed.
    /// </summary>
    public bool isSuccessWatchVideo;

    /// <summary>
    /// These tuning values keep their Inspector values until a RemoteSettings update overwrites
    /// them in HandleRemoteUpdate.
    /// </summary>
    public float timeToWatchSpin;
    public float timeToWatchFree;
    public float timeShopCoin;
    public float timeShopBeans;
    public float timePlay;
    public float openBroken;
    public float levelAddMoreDame;
    public float multiMoreDame;
    public float multiMoreHealth;
    private void Awake()
    {
        // A second instance, such as one from a reloaded scene, removes its whole GameObject and
        // returns early, so it never subscribes the handlers again.
        if (Current)
        {
            DestroyImmediate(gameObject);
            return;
        }
        else
        {
            Current = this;
        }

        RemoteSettings.Updated += HandleRemoteUpdate;
        // Static, removed first so a reloaded scene never hands a purchase on twice.
        UM_InAppPurchaseManager.OnPurchaseFinished -= HandlePurchaseFinished;
        UM_InAppPurchaseManager.OnPurchaseFinished += HandlePurchaseFinished;
    }

    /// <summary>
    /// Static, so its subscription does not depend on which object registered it. It relies on
    /// Current being set and forwards the result to that instance.
    /// </summary>
    static void HandlePurchaseFinished(UM_PurchaseResult result)
    {
        if (result.IsSucceeded)
        {
            Current.PurchaseSuccsseCallBack();
        }
        else
        {
            Current.PurchaseErrorCallBack();
        }
    }

    void HandleRemoteUpdate()
    {
        // Some keys differ from the field names ("timeShopBean", "multimoredame", "levelmoredame",
        // "openbroken") and must match the remote entries exactly as written. A key that is absent
        // reads as GetFloat's default of 0.
        timeToWatchSpin = RemoteSettings.GetFloat("timeToWatchSpin");
        timeToWatchFree = RemoteSettings.GetFloat("timeToWatchFree");
        timeShopCoin = RemoteSettings.GetFloat("timeShopCoin");
        timeShopBeans = RemoteSettings.GetFloat("timeShopBean");
        timePlay = RemoteSettings.GetFloat("timePlay");
        multiMoreDame = RemoteSettings.GetFloat("multimoredame");
        levelAddMoreDame = RemoteSettings.GetFloat("levelmoredame");
        multiMoreHealth = RemoteSettings.GetFloat("multiMoreHealth");
        openBroken = RemoteSettings.GetFloat("openbroken");

    }

    /// <summary>
    /// The reward is not given here. It is decided later in HandlerCloseVideo from the id stored
    /// now.
    /// </summary>
    public void ShowVideoAd(int id)
    {
        RewardId = id;
        CC_Ad.Current.ShowVideo();
    }

    /// <summary>
    /// Called when the ad closes. The flag is cleared before the reward is paid, so a second close
    /// call for the same video falls to OnFailedAdVideo instead of paying twice.
    /// </summary>
    public void HandlerCloseVideo()
    {
        if (isSuccessWatchVideo)
        {
            isSuccessWatchVideo = false;
            switch (RewardId)
            {
                case TypeWatchAds.FreeCoin:
                    ConfigManager.instance.RewardSuccessVideo(RewardId);
                    break;

                // Spin-wheel video. SpinWheelVideo counts watches: the 1st reveals daily slot 7,
                // the 2nd reveals nothing, the 3rd reveals slot 8. Every watch then revalidates
                // the round.
                case 1:
                    DailyrewardFactory dailyFactory = new DailyrewardFactory();
                    ConfigManager.instance.SpinWheelVideo++;
                    if (ConfigManager.instance.SpinWheelVideo == 1)
                    {
                        dailyFactory.SaveReveal(7, UIManager.instance.timeDailyGift.dailyData.lst);
                    }
                    if (ConfigManager.instance.SpinWheelVideo == 3)
                    {
                        dailyFactory.SaveReveal(8, UIManager.instance.timeDailyGift.dailyData.lst);
                    }
                    UIManager.instance.miniController.ValidateRound();
                    break;

                // Revive: enables rebirth and opens the confirmation popup. The respawn itself
                // happens wherever the popup leads.
                case 2:
                    GameManager.instance.isCanReborn = true;
                    GameManager.instance.popupInfor.strInfor = "Respawn now! Are you ready?";
                    GameManager.instance.popupInfor.Open();
                    LogEventCustom("Watch_Video_to_Reborn");
                    break;
                case 3:
                    LogEventCustom("Watch_Video_to_RemoveDown");
                    ConfigManager.instance.RewardSuccessVideo(RewardId);
                    break;

                case 4:
				// Fills mana to the player's maximum, refreshes the mana display and closes the
				// bean form.
				GameView.instance.Mana = GameView.instance.MaxManaPL;
				GameManager.instance.UpdateMana ();
                GameManager.instance.formBean.Close();
                break;

                case 5:
                    ConfigManager.instance.RewardSuccessVideo(RewardId);
                    break;

                case 6:
                    GameManager.instance.AddDoubleCoins();
                    LogEventCustom("Watch_video_To_x2Coins");
                    break;
                // Bean reward. In the menu the coins form handles it. In game, a match still
                // running gets the mana-regen boost, while an ended match adds one bean and copies
                // the new total into GameManager.
                case 7:
                    if (UIManager.instance != null)
                    {
                        UIManager.instance.formcoins.CallBackWatchVideoBean();
                    }
                    else
                    {
                        GameManager gm = GameManager.instance;
                        if (!gm.isEndGame)
                        {
                            LogEventCustom("Watch_Video_to_EarnBeans_InGame");
                            gm.popupInfor.strInfor = "Full Power ! Ready to Fight";
                            gm.popupInfor.Open();
                            gm.isWatchedEarnBean = true;
                            gm.UpdateManaRegen();
                        }
                        else
                        {
                            ConfigManager.instance.Beans++;
                            gm.CountBeans = ConfigManager.instance.Beans;
                        }
                    }
                    break;
                // Ids 8, 9 and FreeGem are all paid out by ConfigManager using the id itself.
                case 8:
                case 9:
                    ConfigManager.instance.RewardSuccessVideo(RewardId);
                    break;
                case TypeWatchAds.FreeGem:
                    ConfigManager.instance.RewardSuccessVideo(RewardId);
                    break;
            }
        }
        else
        {
            OnFailedAdVideo();

        }
    }
  
    public void ShowInterstitialAd()
    {
        CC_Ad.Current.ShowInterstitial();
    }

    /// <summary>
    /// Only marks the video as earned. The reward waits until HandlerCloseVideo runs on close.
    /// </summary>
    public void OnRewardAdcallback()
    {
        isSuccessWatchVideo = true;
    }

    //Handler Video Failed
    public void OnFailedAdVideo()
    {
        // Only the revive video needs cleanup: it lets the save-me form resume its countdown. The
        // other ids do nothing on failure.
        switch (RewardId)
        {
            case TypeWatchAds.FreeCoin:
                break;
            case 1:
                break;
            case 2:
                GameManager.instance.formSaveMe.pauseRun = false;
                break;
        }
    }

    //Store
    public void PurchaseItem(int itemId)
    {
        ItemId = itemId;
        switch (ItemId)
        {
            case 0:
                UM_InAppPurchaseManager.Client.Purchase("goldpack1");
                // The select_content event is sent as soon as the request starts, so it is logged
                // whether the purchase later succeeds or not.
                select_content("goldpack1");
                break;
            case 1:
                UM_InAppPurchaseManager.Client.Purchase("goldpack2");
                select_content("goldpack2");
                break;
            case 2:
                UM_InAppPurchaseManager.Client.Purchase("goldpack3");
                select_content("goldpack3");
                break;
            case 3:
                UM_InAppPurchaseManager.Client.Purchase("goldpack4");
                select_content("goldpack4");
                break;
            case 4:
                UM_InAppPurchaseManager.Client.Purchase("goldpack5");
                select_content("goldpack5");
                break;
            case 5:
                UM_InAppPurchaseManager.Client.Purchase("goldpack6");
                select_content("goldpack6");
                break;
            case 6:
                UM_InAppPurchaseManager.Client.Purchase("goldpack7");
                select_content("goldpack7");
                break;
            case 7:
                UM_InAppPurchaseManager.Client.Purchase("goldpack8");
                select_content("goldpack8");
                break;


            case 8:
                UM_InAppPurchaseManager.Client.Purchase("beanpack1");
                select_content("beanpack1");
                break;
            case 9:
                UM_InAppPurchaseManager.Client.Purchase("beanpack2");
                select_content("beanpack2");
                break;
            case 10:
                UM_InAppPurchaseManager.Client.Purchase("beanpack3");
                select_content("beanpack3");
                break;
            case 11:
                UM_InAppPurchaseManager.Client.Purchase("beanpack4");
                select_content("beanpack4");
                break;
            case 12:
                UM_InAppPurchaseManager.Client.Purchase("beanpack5");
                select_content("beanpack5");
                break;
            case 13:
                UM_InAppPurchaseManager.Client.Purchase("beanpack6");
                select_content("beanpack6");
                break;


            case 14:
                UM_InAppPurchaseManager.Client.Purchase("gempack1");
                select_content("gempack1");
                break;
            case 15:
                UM_InAppPurchaseManager.Client.Purchase("gempack2");
                select_content("gempack2");
                break;
            case 16:
                UM_InAppPurchaseManager.Client.Purchase("gempack3");
                select_content("gempack3");
                break;
            case 17:
                UM_InAppPurchaseManager.Client.Purchase("gempack4");
                select_content("gempack4");
                break;
            case 18:
                UM_InAppPurchaseManager.Client.Purchase("gempack5");
                select_content("gempack5");
                break;
            case 19:
                UM_InAppPurchaseManager.Client.Purchase("gempack6");
                select_content("gempack6");
                break;
            case 20:
                UM_InAppPurchaseManager.Client.Purchase("gempack7");
                select_content("gempack7");
                break;
            case 21:
                UM_InAppPurchaseManager.Client.Purchase("gempack8");
                select_content("gempack8");
                break;


            case 22:
                UM_InAppPurchaseManager.Client.Purchase("removeadspack1");
                select_content("removeadspack1");
                break;
            case 23:
                UM_InAppPurchaseManager.Client.Purchase("removeadspack2");
                select_content("removeadspack2");
                break;
            case 24:
                UM_InAppPurchaseManager.Client.Purchase("removeadspack3");
                select_content("removeadspack3");
                break;
            case 25:
                UM_InAppPurchaseManager.Client.Purchase("removeadspack4");
                select_content("removeadspack4");
                break;
            case 26:
                UM_InAppPurchaseManager.Client.Purchase("doublecoinpack1");
                select_content("doublecoinpack1");
                break;
        }
    }

    public void PurchaseSuccsseCallBack()
    {
        Debug.Log("purchase susscces Item" + ItemId);

             
        if (UIManager.instance != null)
        {
            Singleton<SoundOnMenu>.Instance.PlaySound(Singleton<SoundOnMenu>.Instance.lstSoundUI[5]);
            UIManager.instance.obj_panelIAP.SetActive(false);
            // Adds the price from lstIAP at ItemId to the VIP spend total. Both the menu and the
            // in-game list need an entry for every index up to 26.
            MissionVIP.instance.SpentDollar += UIManager.instance.formcoins.lstIAP[ItemId];
            
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(false);
            MissionVIP.instance.SpentDollar += GameManager.instance.formShops.lstIAP[ItemId];
        }
       

        // These ranges mirror the groups in PurchaseItem. For example, ItemId 21 falls in gems (13
        // < 21 < 22), and 22 falls in remove-ads.
        if (ItemId <= 7)// Gold
        {
            LogEventCustom("Success_BuyCoin_Id_" + ItemId);
            ConfigManager.instance.PurchaseSuccessCoin(ItemId);
            
        }
     

        else if (ItemId > 7 && ItemId < 14)// Beans
        {
            LogEventCustom("Success_BuyBeans_Id_" + ItemId);
            ConfigManager.instance.PurchaseSuccessBeans(ItemId);
        
        }
        else if (ItemId > 13 && ItemId < 22)// Gems
        {
            LogEventCustom("Success_BuyGems_Id_" + ItemId);
            ConfigManager.instance.PurchaseSuccessGems(ItemId);
        }
        else if (ItemId > 21 && ItemId < 26)// RemoveAds
        {
            LogEventCustom("Success_BuyRemoveAds_Id_" + ItemId);
            if (UIManager.instance != null)
            {
                UIManager.instance.formcoins.PurchaseSuccessRemoveAds(ItemId);
            }
            else
            {
                GameManager.instance.formShops.PurchaseSuccessRemoveAds(ItemId);
            }
        }
        else if (ItemId == 26)
        {
            ConfigManager.instance.PurchaseSuccessDoubleCoin();
            LogEventCustom("Success_BuyDoubleCoin");
        }
    }

    IEnumerator delayDisLoadingPanel()
    {
        yield return new WaitForSeconds(1);
    }

    public void PurchaseErrorCallBack()
    {
        StartCoroutine(delayDisLoadingPanel());

        // Hides whichever loading overlay the current scene shows, so the player can act again
        // after a failed purchase.
        if (UIManager.instance != null)
        {
            UIManager.instance.obj_panelIAP.SetActive(false);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(false);
        }
        Debug.Log("purchase Error Item" + ItemId);
    }

    /// <summary>
    /// The URL is read when the coroutine starts, because the request is created before the first
    /// yield. A later RandomApp call does not redirect a download already in flight. Any exception
    /// from Sprite.Create is caught and the previous sprite stays in place.
    /// </summary>
    IEnumerator createIcon(Image img)
    {
        WWW w = new WWW(UrlIconMoreGame);
        yield return w;
        if (w.texture != null)
        {
            try
            {
                // The pivot (0,0) puts the sprite's origin at its bottom-left corner, and the
                // rectangle covers the whole downloaded texture.
                img.sprite = Sprite.Create(w.texture, new Rect(0, 0, w.texture.width, w.texture.height), new Vector2(0, 0));

            }

            catch { }
        }
    }

    /// <summary>
    /// Picks one index with an exclusive upper bound, so every entry of linkApp can be chosen. The
    /// matching icon comes from the same index.
    /// </summary>
    void RandomApp()
    {
        int index = UnityEngine.Random.Range(0, linkApp.Count);
        UrlMoreGame = linkApp[index];
        UrlIconMoreGame = linkIcon[index];

    }

    /// <summary>
    /// UrlMoreGame changes at once, so clickMoreGame opens the new app even before its icon has
    /// finished downloading.
    /// </summary>
    public void GeneralIcon(Image img)
    {

        RandomApp();
        StartCoroutine(createIcon(img));

    }


    /// <summary>
    /// The field keeps only the newest routine, so call StopRandomIcon before starting another one
    /// on a different image.
    /// </summary>
    public void RandomIconMoregame(Image img)
    {
        randomIconRoutine = StartCoroutine(RandomMoreGame(img));
    }
    /// <summary>
    /// Shows 20 random apps 5 seconds apart. The first appears at once and the 20th at about 95
    /// seconds, and the routine ends 5 seconds later.
    /// </summary>
    public IEnumerator RandomMoreGame(Image img)
    {
        int count = 0;
        while (count < 20)
        {
            GeneralIcon(img);
            count++;
            yield return new WaitForSeconds(5f);
        }
    }
    public void StopRandomIcon()
    {
        // CancelInvoke cancels every pending Invoke on this component, not just icon-related ones.
        CancelInvoke();
        if (randomIconRoutine != null)
        {
            StopCoroutine(randomIconRoutine);
            randomIconRoutine = null;
        }
    }

    public void clickMoreGame()
    {
        Application.OpenURL(UrlMoreGame);
    }

    /// <summary>
    /// Same download-and-swap as createIcon, but for the push icon. It also checks that the target
    /// image still exists when the download finishes.
    /// </summary>
    IEnumerator createIconPush(Image img)
    {

        WWW w = new WWW(linkIconPush);
        yield return w;
        if (w.texture != null && img != null)
        {
            try
            {
                img.sprite = Sprite.Create(w.texture, new Rect(0, 0, w.texture.width, w.texture.height), new Vector2(0, 0));

            }

            catch { }
        }
    }

    public void EnablePushPopup(Text txt_push, Image imgPush)
    {

        // Uses Unity rich-text tags to show the app name large and yellow above the offer line.
        // With the default of 5000, the text reads "…Claim 5000 Gold".
        txt_push.text = "<size=62><color=yellow>" + nameAppPush + "</color></size>" + "\nDownload New Game And Claim " + DownloadRewardCoins + " Gold";
        StartCoroutine(createIconPush(imgPush));
    }

    public void ClickDownloadGame()
    {
        Application.OpenURL(linkAppPush);
        // Records in PlayerPrefs that the download link was opened. No coins are granted in this
        // method.
        PlayerPrefs.SetInt("push", 1);
    }

    void AddCoins(int coin)
    {

    }

    void AddDiamond(int diamond)
    {

    }

    /// <summary>
    /// Counts the non-consumable products the store reports as owned and only logs their ids. The
    /// native popup reports "Completed" if the count is above zero and "Nothing to Restore"
    /// otherwise.
    /// </summary>
    public void RestorePurchase()
    {
        int count = 0;
        foreach (UM_InAppProduct product in UM_InAppPurchaseManager.InAppProducts)
        {
            bool IsPurchased = UM_InAppPurchaseManager.Client.IsProductPurchased(product.id);
            if (IsPurchased && !product.IsConsumable)
            {
                Debug.Log("Id: " + product.id);
                count++;
            }
        }
        if (count > 0)
        {
            IOSNativePopUpManager.showMessage("Completed", "Restore Purchase Completed");
        }
        else
        {
            IOSNativePopUpManager.showMessage("Failed", "Nothing to Restore");
        }
    }

    /// <summary>
    /// Like most of the logging helpers below, it sends the event only while
    /// ConfigManager.instance.IsHack is 0.
    /// </summary>
    public void LogEventCustom(string item_name)
    {
        if (ConfigManager.instance.IsHack == 0)
            FirebaseAnalytics.LogEvent(item_name, null);
    }
    public void SpendVirtualCurrency(string item_name)
    {
        if (ConfigManager.instance.IsHack == 0)
            FirebaseAnalytics.LogEvent("spend_virtual_currency_"+item_name, null);
    }
    public void CheckRateApp()
    {
        if (ConfigManager.instance.IsHack == 0)
            FirebaseAnalytics.LogEvent("rated_inFreeCoin", null);
    }
    public void UseBeans()
    {
        if (ConfigManager.instance.IsHack == 0)
            FirebaseAnalytics.LogEvent("UseBeans_Ingame", null);
    }
    public void UnlockTransform(int level, int idHero)
    {
        if (ConfigManager.instance.IsHack == 0) FirebaseAnalytics.LogEvent("unlockTransform_" + level + "_hero_" + idHero, null);
    }

    public void select_content(string item_id)
    {
        if (ConfigManager.instance.IsHack == 0) FirebaseAnalytics.LogEvent("select_content_" + item_id, null);
    }

	public void unlock_achievement(string achievement_id)
	{
		if (ConfigManager.instance.IsHack == 0) FirebaseAnalytics.LogEvent("unlock_achievement_" + achievement_id, null);
	}

	public void tutorial_complete(string id_tutorial)
	{
		if (ConfigManager.instance.IsHack == 0) FirebaseAnalytics.LogEvent("tutorial_complete_" + id_tutorial, null);
	}

	public void VipClaimed(int vip)
	{
		if (ConfigManager.instance.IsHack == 0) FirebaseAnalytics.LogEvent("vip_" + vip, null);
	}
    
    public void level_up(int level, int idHero)
    {
        if (ConfigManager.instance.IsHack == 0) FirebaseAnalytics.LogEvent("level_up_"+level+"_idHero_"+idHero, null);
    }
    
    /// <summary>
    /// Unlike the other helpers, it logs without checking IsHack.
    /// </summary>
    public void CountWatchVideoEarnGems()
    {
		FirebaseAnalytics.LogEvent("watch_video_toEarn_Gems", null);
	}
}
