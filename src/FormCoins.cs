/*
 * Runs the shop screen, with tabs for coins, gems and beans: it starts purchases through
 * CC_Interface, shows sale prices and runs three countdowns (remove-ads, coin video cooldown and
 * bean video cooldown). Each countdown's end time is kept in PlayerPrefs as a DateTime binary
 * string via WriteTimestamp and ReadTimestamp, and an empty string means no timer. Open,
 * OnApplicationPause and the video callbacks reread those keys, work out the seconds left, and run
 * one coroutine per timer through RestartCountDown. Each coroutine counts down once a second,
 * shows its panel with HH:MM:SS, and at zero clears its key and hides the panel. Purchase results
 * come back through PurchaseSuccessRemoveAds.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Core.Util;

public class FormCoins : FormBase
{
    public int[] lstIAP;
    [Header("TAB BUY COINS")]
    [Space(10)]
    public int[] lstGold;
    public Text[] lstTextOnce;
    public Text[] lstTextDefault;
    public Text[] lstTextEarning;
    public Image[] lstImg_Locks;
    public GameObject obj_DoubleCoin;
    [Header("TAB BUY GEMS")]
    [Space(10)]
    public int[] lstGem;
    public Text[] LsTextGemOnce;
    public Text[] lstTextDefault_gem;
    public Text[] lstTextEarn_Gem;
    public Image[] lstImg_LockGem;
    [Header("TAB BUY BEANS")]
    [Space(10)]
    public GameObject obj_BeanVideo;
    /// <summary>
    /// Start indexes this by txtCoinAddbean's length, so it must be at least that long.
    /// </summary>
    public int[] lstGoldAddbeans;
    public int[] lstBeansAdd;
    public Text[] txtCoinAddbean;
    [Header("OTHER")]
    [Space(10)]
    public Image[] tabs;
    public GameObject[] lstScrolls;
    public GameObject obj_removeForever;
    public PopupInfor popInfor;
    public Sprite[] sprTabs_NotSelect;
    public Sprite[] sprTabs_Select;
    public GEAnimCoins animCoins;
    public GameObject btnRestore;
    public GameObject obj_remove;
    [Header("COUNTDOWN TIME VIDEO")]
    [Space(10)]
    public GameObject obj_timeWatchVideo_coin;
    public Text txt_TimeCoin;
    /// <summary>
    /// Seconds left on the coin video cooldown. The coroutine rereads this field every tick, so
    /// assigning a new value changes a countdown that is already running.
    /// </summary>
    public int countdowntime_Video;
    TimeSpan timeRemainingVideo;
    DateTime unbiasedTimerEnd_WatchVideo;
    Coroutine countdownVideo;
    [Header("COUNTDOWN TIME BEANS")]
    [Space(10)]
    public int countdowntime_Video_Beans;
    public Text txt_TimeBean;
    public GameObject obj_timewatchVideo_bean;
    TimeSpan timeRemainingVideo_Beans;
    DateTime unbiasedTimerEnd_WatchVideo_Beans;
    Coroutine countdownBeans;
    [Header("REMOVE ADS")]
    [Space(10)]
    public GameObject pack_removeadsDay;
    public GameObject pack_removeadsWeek;
    public GameObject pack_removeadsMonth;
    [Space(10)]
    public Button btnHero;
    public Button btnCloseIngame;
    public Text txt_time;
    public TimeSpan timeStep;
    DateTime unbiasedTimerEndTimestamp;
    TimeSpan timeRemaining;
    /// <summary>
    /// Seconds left on the remove-ads timer, rereading each tick like the video fields.
    /// </summary>
    public int countdownTime;
    Coroutine countdown;
    string keytimeRemoveAds = "keytimeRemove";
    string keyTimeForever = "keytimeForever";
    /// <summary>
    /// The tab shown on the next Open, which then resets it to 0. A caller can set it just before
    /// opening to choose one tab for one opening.
    /// </summary>
    public int indexOpenTab = 0;
    public int isSaleGem = 0;
    UIManager uiManager;
    int minutes;
    int seconds;
    int hour;
    string strhour;
    string strminute;
    string strsecond;
    string strhour_video;
    string strminute_video;
    string strsecond_video;
    string strhour_Beans;
    string strminite_beans;
    string strsecond_beans;


    void Start()
    {
        // Labels each bean pack with its coin amount, for example 500 becomes "+500".
        for (int i = 0; i < txtCoinAddbean.Length; i++)
        {
            txtCoinAddbean[i].text = "+" + lstGoldAddbeans[i];
        }
    }
    public override void Open()
    {
        // The move-in animation and base.Open run only when the form is hidden. Calling Open again
        // while visible just refreshes the timers and prices.
        if (!gameObject.activeInHierarchy)
        {
            animCoins.MoveIn();
            base.Open();
        }
        int iap_double = PlayerPrefs.GetInt("iap_double", 0);
        if (iap_double == 1)
        {
            obj_DoubleCoin.SetActive(false);
        }
        // With a UIManager the shop is in the menu. Without one it is opened in-game, so the tab
        // bar and the in-game close button are shown. uiManager keeps any value set by an earlier
        // Open.
        if (UIManager.instance != null)
        {
            uiManager = UIManager.instance;
        }
        else
        {
            GameManager.instance.formTabs.Open();
            btnCloseIngame.gameObject.SetActive(true);
        }
            
        if (uiManager == null)
        {
            obj_BeanVideo.SetActive(true);
        }
        
        // Restores the remove-ads timer from its saved end time. If that time has passed, the key
        // is cleared and countdownTime is 0, so the coroutine started below skips its loop and
        // hides obj_remove at once.
        if (PlayerPrefs.GetString(keytimeRemoveAds) != string.Empty)
        {
            unbiasedTimerEndTimestamp = ReadTimestamp(keytimeRemoveAds, UnbiasedTime.Instance.Now().AddSeconds(0.0));
            timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
            if (timeRemaining.TotalSeconds > 0.0)
            {
                countdownTime = (int)timeRemaining.TotalSeconds;
            }
            else
            {
                countdownTime = 0;
                PlayerPrefs.SetString(keytimeRemoveAds, string.Empty);
            }
            countdown = RestartCountDown(countdown, CountDownTimer());
        }
        else
        {
            obj_remove.SetActive(false);
        }
        // Same restore for the coin video cooldown.
        if (PlayerPrefs.GetString("Watchedvideo_Shop") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Shop", UnbiasedTime.Instance.Now().AddSeconds(0.0));
            timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
            if (timeRemainingVideo.TotalSeconds > 0.0)
            {
                countdowntime_Video = (int)timeRemainingVideo.TotalSeconds;
            }
            else
            {
                countdowntime_Video = 0;
                PlayerPrefs.SetString("Watchedvideo_Shop", string.Empty);
            }
            countdownVideo = RestartCountDown(countdownVideo, CountDownTimer_Video());
        }
        else
        {
            obj_timeWatchVideo_coin.SetActive(false);
        }
        // Same restore for the bean video cooldown.
        if (PlayerPrefs.GetString("Watchedvideo_ShopBeans") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo_Beans = ReadTimestamp("Watchedvideo_ShopBeans", UnbiasedTime.Instance.Now().AddSeconds(0.0));
            timeRemainingVideo_Beans = unbiasedTimerEnd_WatchVideo_Beans - UnbiasedTime.Instance.Now();
            if (timeRemainingVideo_Beans.TotalSeconds > 0.0)
            {
                countdowntime_Video_Beans = (int)timeRemainingVideo_Beans.TotalSeconds;
            }
            else
            {
                countdowntime_Video_Beans = 0;
                PlayerPrefs.SetString("Watchedvideo_ShopBeans", string.Empty);
            }
            countdownBeans = RestartCountDown(countdownBeans, CountDownTimer_VideoBeans());
        }
        else
        {
            obj_timewatchVideo_bean.SetActive(false);
        }

        if (PlayerPrefs.GetInt(keyTimeForever, 0) == 1)
        {
            obj_removeForever.SetActive(false);
        }
        SelectTab(indexOpenTab);
        indexOpenTab = 0;
        SetCoin();
        SetGems();

    }
    /// <summary>
    /// After half a second, turns raycast blocking back on for this form and for UIManager's
    /// formTab. It needs UIManager.instance to be set.
    /// </summary>
    IEnumerator DelayOpenblockform()
    {
        yield return new WaitForSeconds(0.5f);
        cgForm.blocksRaycasts = true;
        UIManager.instance.formTab.cgForm.blocksRaycasts = true;
    }
    public void RestorePurchase()
    {
        CC_Interface.Current.RestorePurchase();
    }
    public void WatchVideoToEarnCoins()
    {
        // Taps are ignored while the coin cooldown panel is showing. The gem video below has no
        // such check.
        if (!obj_timeWatchVideo_coin.activeInHierarchy)
        {
            CC_Interface.Current.ShowVideoAd(5);
        }
    }
    public void WatchVideoToEarnGem()
    {
        CC_Interface.Current.ShowVideoAd(9);
    }

    public void WatchVideoToEarnBeans()
    {
        if (!obj_timewatchVideo_bean.activeInHierarchy)
        {
            CC_Interface.Current.ShowVideoAd(7);
        }
    }
    /// <summary>
    /// Runs after a bean video. It sets the popup text and starts a bean cooldown of timeShopBeans
    /// seconds, saved so that it outlasts restarts. A new coroutine starts only when the panel is
    /// hidden; otherwise the running one picks up the new countdowntime_Video_Beans. The coin timer
    /// is then refreshed from storage.
    /// </summary>
    public void CallBackWatchVideoBean()
    {
        popInfor.strInfor = "Congratulations!\n You have received +1 bean";

        unbiasedTimerEnd_WatchVideo_Beans = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timeShopBeans);
        timeRemainingVideo_Beans = unbiasedTimerEnd_WatchVideo_Beans - UnbiasedTime.Instance.Now();
        WriteTimestamp("Watchedvideo_ShopBeans", unbiasedTimerEnd_WatchVideo_Beans);
        countdowntime_Video_Beans = (int)timeRemainingVideo_Beans.TotalSeconds;
        if (!obj_timewatchVideo_bean.activeInHierarchy)
        {
            countdownBeans = RestartCountDown(countdownBeans, CountDownTimer_VideoBeans());
        }
        if (PlayerPrefs.GetString("Watchedvideo_Shop") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Shop", UnbiasedTime.Instance.Now().AddSeconds(0.0));
            timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
            if (timeRemainingVideo.TotalSeconds > 0.0)
            {
                countdowntime_Video = (int)timeRemainingVideo.TotalSeconds;
            }
            else
            {
                countdowntime_Video = 0;
                PlayerPrefs.SetString("Watchedvideo_Shop", string.Empty);
            }
            countdownVideo = RestartCountDown(countdownVideo, CountDownTimer_Video());
        }
        else
        {
            obj_timeWatchVideo_coin.SetActive(false);
        }
    }
    /// <summary>
    /// Starts the coin video cooldown for timeShopCoin seconds, saves it, and refreshes the bean
    /// timer from storage, mirroring CallBackWatchVideoBean.
    /// </summary>
    public void CallTimeWatchVideoCoin()
    {
        unbiasedTimerEnd_WatchVideo = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timeShopCoin);
        timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
        WriteTimestamp("Watchedvideo_Shop", unbiasedTimerEnd_WatchVideo);
        countdowntime_Video = (int)timeRemainingVideo.TotalSeconds;
        if (!obj_timeWatchVideo_coin.activeInHierarchy)
        {
            countdownVideo = RestartCountDown(countdownVideo, CountDownTimer_Video());
        }

        if (PlayerPrefs.GetString("Watchedvideo_ShopBeans") != string.Empty)
        {
            unbiasedTimerEnd_WatchVideo_Beans = ReadTimestamp("Watchedvideo_ShopBeans", UnbiasedTime.Instance.Now().AddSeconds(0.0));
            timeRemainingVideo_Beans = unbiasedTimerEnd_WatchVideo_Beans - UnbiasedTime.Instance.Now();
            if (timeRemainingVideo_Beans.TotalSeconds > 0.0)
            {
                countdowntime_Video_Beans = (int)timeRemainingVideo_Beans.TotalSeconds;
            }
            else
            {
                countdowntime_Video_Beans = 0;
                PlayerPrefs.SetString("Watchedvideo_ShopBeans", string.Empty);
            }
            countdownBeans = RestartCountDown(countdownBeans, CountDownTimer_VideoBeans());
        }
        else
        {
            obj_timewatchVideo_bean.SetActive(false);
        }

    }
    void OnApplicationPause(bool isFocus)
    {
        // Unity passes true when the app is paused, so all three countdowns stop. On resume each
        // one is rebuilt from its saved end time, so time spent in the background is counted.
        if (isFocus)
        {
            StopCountDown(countdown);
            StopCountDown(countdownVideo);
            StopCountDown(countdownBeans);
        }
        else
        {
            if (PlayerPrefs.GetString("Watchedvideo_ShopBeans") != string.Empty)
            {
                unbiasedTimerEnd_WatchVideo_Beans = ReadTimestamp("Watchedvideo_ShopBeans", UnbiasedTime.Instance.Now().AddSeconds(0.0));
                timeRemainingVideo_Beans = unbiasedTimerEnd_WatchVideo_Beans - UnbiasedTime.Instance.Now();
                if (timeRemainingVideo_Beans.TotalSeconds > 0.0)
                {
                    countdowntime_Video_Beans = (int)timeRemainingVideo_Beans.TotalSeconds;
                }
                else
                {
                    countdowntime_Video_Beans = 0;
                    PlayerPrefs.SetString("Watchedvideo_ShopBeans", string.Empty);
                }
                countdownBeans = RestartCountDown(countdownBeans, CountDownTimer_VideoBeans());
            }
            else
            {
                obj_timewatchVideo_bean.SetActive(false);
            }
            if (PlayerPrefs.GetString("Watchedvideo_Shop") != string.Empty)
            {
                unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Shop", UnbiasedTime.Instance.Now().AddSeconds(0.0));
                timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
                if (timeRemainingVideo.TotalSeconds > 0.0)
                {
                    countdowntime_Video = (int)timeRemainingVideo.TotalSeconds;
                }
                else
                {
                    countdowntime_Video = 0;
                    PlayerPrefs.SetString("Watchedvideo_Shop", string.Empty);
                }
                countdownVideo = RestartCountDown(countdownVideo, CountDownTimer_Video());
            }
            else
            {
                obj_timeWatchVideo_coin.SetActive(false);
            }

            if (PlayerPrefs.GetString(keytimeRemoveAds) != string.Empty)
            {
                unbiasedTimerEndTimestamp = ReadTimestamp(keytimeRemoveAds, UnbiasedTime.Instance.Now().AddSeconds(0.0));
                timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
                if (timeRemaining.TotalSeconds > 0.0)
                {
                    countdownTime = (int)timeRemaining.TotalSeconds;
                }
                else
                {
                    countdownTime = 0;
                    PlayerPrefs.SetString(keytimeRemoveAds, string.Empty);
                }
                countdown = RestartCountDown(countdown, CountDownTimer());
            }
            else
            {
                obj_remove.SetActive(false);
            }

        }
    }
    /// <summary>
    /// Shows the scroll and selected sprite for index and resets every other tab. An index outside
    /// the tabs leaves all scrolls hidden.
    /// </summary>
    public void SelectTab(int index)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
        }
        for (int i = 0; i < tabs.Length; i++)
        {
            if (i == index)
            {
                tabs[i].overrideSprite = sprTabs_Select[i];
                lstScrolls[i].gameObject.SetActive(true);
            }
            else
            {
                tabs[i].overrideSprite = sprTabs_NotSelect[i];
                lstScrolls[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Closes only in-game, where there is no UIManager. In the menu this does nothing.
    /// </summary>
    public void ClosePanel()
    {
        if (uiManager == null)
        {
            Close();
        }
    }
    /// <summary>
    /// Also resumes the game when GameManager exists. It clears pauseRun, closes the tab bar,
    /// refreshes the gem count on formSaveMe if that is open, clears isChangeMap and re-enables the
    /// player's capsule collider.
    /// </summary>
    public override void Close()
    {

        animCoins.MoveOut();
        GameManager game = GameManager.instance;
        if (game != null)
        {
            game.formSaveMe.pauseRun = false;
            game.formTabs.Close();
            if (game.formSaveMe.isOpened)
            {
                game.formSaveMe.txt_GemYouHave.text = "You have " + ConfigManager.instance.Gem;
            }
            game.gameView.isChangeMap = false;
            if (GameView.instance != null && GameView.instance.thePlayer.transform.GetChild(0).gameObject != null)
                GameView.instance.playerView.capsulecoll.enabled = true;
        }
        // Hiding the timer panels matters because the video callbacks and PurchaseSuccessRemoveAds
        // start a new coroutine only when the panel is inactive.
        if (obj_remove.activeInHierarchy)
        {
            obj_remove.SetActive(false);
        }
        if (obj_timewatchVideo_bean.activeInHierarchy)
        {
            obj_timewatchVideo_bean.SetActive(false);
        }
        if (obj_timeWatchVideo_coin.activeInHierarchy)
        {
            obj_timeWatchVideo_coin.SetActive(false);
        }
        if (PlayerPrefs.GetInt(keyTimeForever, 0) == 1)
        {
            obj_removeForever.SetActive(false);
        }
        for (int i = 0; i < lstScrolls.Length; i++)
        {
            lstScrolls[i].gameObject.SetActive(false);
        }

        base.Close();
    }
    // Stops a countdown started earlier, if any.
    void StopCountDown(Coroutine running)
    {
        if (running != null)
        {
            StopCoroutine(running);
        }
    }
    // Starts routine in place of the countdown still running, so that only one ticks.
    Coroutine RestartCountDown(Coroutine running, IEnumerator routine)
    {
        StopCountDown(running);
        return StartCoroutine(routine);
    }
    /// <summary>
    /// Waits one second before each decrement, so the text first appears a second after starting.
    /// For example, 3725 ticks to 3724: hour 1, secondsPastHour 124, minute 2, second 4, which
    /// gives "01:02:04". Hours of 100 or more show three digits. Because the loop rereads
    /// countdownTime, a purchase that raises it lengthens the running countdown.
    /// </summary>
    public IEnumerator CountDownTimer()
    {
        while (countdownTime > 0)
        {
            yield return new WaitForSeconds(1.0f);
            countdownTime--;
            int hour = countdownTime / 3600;
            var secondsPastHour = (countdownTime - hour * 3600);
            var minute = secondsPastHour / 60;
            var second = secondsPastHour - minute * 60;
            if (hour < 10)
            {
                strhour = "0" + hour + ":";
            }
            else
            {
                strhour = hour + ":";
            }
            if (minute < 10)
            {
                strminute = "0" + minute + ":";
            }
            else
            {
                strminute = minute + ":";
            }
            if (second < 10)
            {
                strsecond = "0" + second;
            }
            else
            {
                strsecond = second.ToString();
            }
            if (!obj_remove.activeInHierarchy)
            {
                obj_remove.SetActive(true);
            }
            txt_time.text = strhour + strminute + strsecond;
        }
        // Reached on expiry and also at once when started with 0. It clears the saved key so that
        // Open treats the timer as absent.
        countdownTime = 0;
        PlayerPrefs.SetString(keytimeRemoveAds, string.Empty);
        obj_remove.SetActive(false);
    }

    /// <summary>
    /// Same ticking and formatting as CountDownTimer, for the coin video cooldown and txt_TimeCoin.
    /// </summary>
    public IEnumerator CountDownTimer_Video()
    {
        while (countdowntime_Video > 0)
        {
            yield return new WaitForSeconds(1.0f);
            countdowntime_Video--;
            int hour = countdowntime_Video / 3600;
            var secondsPastHour = (countdowntime_Video - hour * 3600);
            var minute = secondsPastHour / 60;
            var second = secondsPastHour - minute * 60;
            if (hour < 10)
            {
                strhour_video = "0" + hour + ":";
            }
            else
            {
                strhour_video = hour + ":";
            }
            if (minute < 10)
            {
                strminute_video = "0" + minute + ":";
            }
            else
            {
                strminute_video = minute + ":";
            }
            if (second < 10)
            {
                strsecond_video = "0" + second;
            }
            else
            {
                strsecond_video = second.ToString();
            }
            if (!obj_timeWatchVideo_coin.activeInHierarchy)
            {
                obj_timeWatchVideo_coin.SetActive(true);
            }
            txt_TimeCoin.text = strhour_video + strminute_video + strsecond_video;

        }
        countdowntime_Video = 0;
        PlayerPrefs.SetString("Watchedvideo_Shop", string.Empty);
        obj_timeWatchVideo_coin.SetActive(false);
    }
    /// <summary>
    /// Same pattern for the bean video cooldown and txt_TimeBean.
    /// </summary>
    public IEnumerator CountDownTimer_VideoBeans()
    {
        while (countdowntime_Video_Beans > 0)
        {
            yield return new WaitForSeconds(1.0f);
            countdowntime_Video_Beans--;
            int hour = countdowntime_Video_Beans / 3600;
            var secondsPastHour = (countdowntime_Video_Beans - hour * 3600);
            var minute = secondsPastHour / 60;
            var second = secondsPastHour - minute * 60;
            if (hour < 10)
            {
                strhour_Beans = "0" + hour + ":";
            }
            else
            {
                strhour_Beans = hour + ":";
            }
            if (minute < 10)
            {
                strminite_beans = "0" + minute + ":";
            }
            else
            {
                strminite_beans = minute + ":";
            }
            if (second < 10)
            {
                strsecond_beans = "0" + second;
            }
            else
            {
                strsecond_beans = second.ToString();
            }
            if (!obj_timewatchVideo_bean.activeInHierarchy)
            {
                obj_timewatchVideo_bean.SetActive(true);
            }
            txt_TimeBean.text = strhour_Beans + strminite_beans + strsecond_beans;

        }
        countdowntime_Video_Beans = 0;
        PlayerPrefs.SetString("Watchedvideo_ShopBeans", string.Empty);
        obj_timewatchVideo_bean.SetActive(false);
    }
    /// <summary>
    /// BuyRemoveAds, BuyDoubleCoin, BuyBeans, BuyCoin and BuyGems share this body. Each shows the
    /// menu or in-game loading panel, then asks CC_Interface to buy the item index. When
    /// isHackBuyIAP is set, the success callback is called straight away.
    /// </summary>
    public void BuyRemoveAds(int index)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(index);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }
    public void BuyDoubleCoin(int index)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(index);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }

    public void BuyBeans(int index)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(index);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }
    public void SetCoin()
    {
        // Always fills 8 entries. With saleEnable 0 only the plain amount shows. Otherwise the
        // original amount is shown beside the boosted one, lstGold plus propo_sale percent,
        // truncated: 1000 with propo_sale 20 shows 1000 and 1200.
        for (int i = 0; i < 8; i++)
        {
            if (CC_Interface.Current.saleEnable == 0)
            {
                lstTextOnce[i].gameObject.SetActive(true);
                lstTextDefault[i].gameObject.SetActive(false);
                lstTextEarning[i].gameObject.SetActive(false);
                lstImg_Locks[i].gameObject.SetActive(false);
                lstTextOnce[i].text = lstGold[i].ToString().ConvertToMoneyString();
            }
            else
            {
                lstTextOnce[i].gameObject.SetActive(false);
                lstTextDefault[i].gameObject.SetActive(true);
                lstTextEarning[i].gameObject.SetActive(true);
                lstImg_Locks[i].gameObject.SetActive(true);
                int cost = lstGold[i] + (int)(lstGold[i] * CC_Interface.Current.propo_sale / 100f);
                lstTextEarning[i].text = cost.ToString().ConvertToMoneyString();
                lstTextDefault[i].text = lstGold[i].ToString().ConvertToMoneyString();
            }

        }
    }
    public void SetGems()
    {
        // Same layout and sale maths as SetCoin, for gems.
        for (int i = 0; i < 8; i++)
        {
            if (CC_Interface.Current.saleEnable == 0)
            {
                LsTextGemOnce[i].gameObject.SetActive(true);
                lstTextDefault_gem[i].gameObject.SetActive(false);
                lstTextEarn_Gem[i].gameObject.SetActive(false);
                lstImg_LockGem[i].gameObject.SetActive(false);
                LsTextGemOnce[i].text = lstGem[i].ToString().ConvertToMoneyString();
            }
            else
            {
                LsTextGemOnce[i].gameObject.SetActive(false);
                lstTextDefault_gem[i].gameObject.SetActive(true);
                lstTextEarn_Gem[i].gameObject.SetActive(true);
                lstImg_LockGem[i].gameObject.SetActive(true);
                int cost = lstGem[i] + (int)(lstGem[i] * CC_Interface.Current.propo_sale / 100f);
                lstTextEarn_Gem[i].text = cost.ToString().ConvertToMoneyString();
                lstTextDefault_gem[i].text = lstGem[i].ToString().ConvertToMoneyString();
            }

        }
    }
    public void BuyCoin(int id)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(id);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }

    }
    public void PurchaseSuccessRemoveAds(int id)
    {

        // Cases 22, 23 and 24 add 1, 7 and 30 days (86400, 604800 and 2592000 seconds) of ad
        // removal plus gold. Case 25 sets the permanent flag. Any other id changes nothing but
        // still marks the popup as a success.
        switch (id)
        {
            case 22:

                // An active timer is extended from its current end, held in
                // unbiasedTimerEndTimestamp, which Open or OnApplicationPause loaded. So two day
                // packs bought together give about two days.
                if (PlayerPrefs.GetString(keytimeRemoveAds) != string.Empty)
                {
                    unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(86400d);
                }
                else
                {
                    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(86400d);
                }

                timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
                WriteTimestamp(keytimeRemoveAds, unbiasedTimerEndTimestamp);
                countdownTime = (int)timeRemaining.TotalSeconds;
                ConfigManager.instance.Gold += 5000;
                // A running countdown already reads the new countdownTime, so a coroutine is
                // started only when the panel is hidden.
                if (!obj_remove.activeInHierarchy)
                {
                    countdown = RestartCountDown(countdown, CountDownTimer());
                }
                break;
            case 23:
                if (PlayerPrefs.GetString(keytimeRemoveAds) != string.Empty)
                {
                    unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(604800d);
                }
                else
                {
                    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(604800d);
                }
                timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
                WriteTimestamp(keytimeRemoveAds, unbiasedTimerEndTimestamp);
                countdownTime = (int)timeRemaining.TotalSeconds;
                ConfigManager.instance.Gold += 6000;
                if (!obj_remove.activeInHierarchy)
                {
                    countdown = RestartCountDown(countdown, CountDownTimer());
                }
                break;
            case 24:
                if (PlayerPrefs.GetString(keytimeRemoveAds) != string.Empty)
                {
                    unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(2592000d);
                }
                else
                {
                    unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(2592000d);
                }
                timeRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
                WriteTimestamp(keytimeRemoveAds, unbiasedTimerEndTimestamp);
                countdownTime = (int)timeRemaining.TotalSeconds;
                ConfigManager.instance.Gold += 8500;
                if (!obj_remove.activeInHierarchy)
                {
                    countdown = RestartCountDown(countdown, CountDownTimer());
                }
                break;
            case 25:
                PlayerPrefs.SetInt(keyTimeForever, 1);
                ConfigManager.instance.Gold += 10000;
                obj_removeForever.SetActive(false);
                break;

        }
        popInfor.isSuccess = true;
        if (uiManager != null)
        {
            uiManager.ShowDialogCoin();
        }
    }
    /// <summary>
    /// Adds a week to the saved end time but leaves countdownTime unchanged. The visible countdown
    /// reflects it only after the next Open or resume rebuilds it from storage.
    /// </summary>
    public void AddRemoveAdsWeek()
    {
        if (PlayerPrefs.GetString(keytimeRemoveAds) != string.Empty)
        {
            unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(604800d);
        }
        else
        {
            unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(604800d);
        }

        WriteTimestamp(keytimeRemoveAds, unbiasedTimerEndTimestamp);

    }
    public void BuyGems(int id)
    {
        if (uiManager != null)
        {
            uiManager.PlaySoundClick();
            uiManager.obj_panelIAP.SetActive(true);
        }
        else
        {
            GameManager.instance.loadingIAP.SetActive(true);
        }
        CC_Interface.Current.PurchaseItem(id);
        if (uiManager != null && uiManager.isHackBuyIAP)
        {
            CC_Interface.Current.PurchaseSuccsseCallBack();
        }
    }
    /// <summary>
    /// A missing key reads as "0" and returns defaultValue. Every caller checks first that the
    /// stored string is non-empty, because Convert.ToInt64 throws on an empty string.
    /// </summary>
    DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        long binary = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        if (binary == 0)
        {
            return defaultValue;
        }
        return DateTime.FromBinary(binary);
    }

    /// <summary>
    /// ToBinary keeps the DateTime's Kind as well as its ticks, so ReadTimestamp's FromBinary gets
    /// back the same value.
    /// </summary>
    void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }
}
