/*
 * Runs the free-coins form: a one-time like-page reward, a rate link, and video ads for coins and
 * gems, with a cooldown on the free-coin video. The cooldown end is kept in PlayerPrefs under
 * Watchedvideo_Free as a DateTime binary string taken from UnbiasedTime. Open and resuming from
 * pause recompute countdownTime from that value. CountDownTimer ticks it down each second, shows
 * hh:mm:ss and clears the key at zero. WatchVideo asks CC_Interface for the ad only while that key
 * is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FormFreeCoins : FormBase
{
    public Text txt_LikePage;
    public PopupInfor popupInfor;
    public Button btnHome;
    public bool _isLiked = false;
    public GEAnimFreeCoin animFreeCoin;
    #region Variable
    public int countdownTime;
    public GameObject obj_Coin;
    public TimeSpan timeRemainingVideo;
    private DateTime unbiasedTimerEnd_WatchVideo;
    public Text txt_TimeCoin;
    private string strhour;
    private string strminute;
    private string strsecond;
    public GameObject obj_timeWatchVideo_coin;
    Coroutine countdown;
    #endregion

    /// <summary>
    /// Setting true switches the label to "Claimed" and hides the coin icon. Setting false changes
    /// neither, so the unliked look comes from the scene setup.
    /// </summary>
    public bool isLiked
    {
        get
        {
            return _isLiked;
        }
        set
        {
            _isLiked = value;
            if (_isLiked == true)
            {
                txt_LikePage.text = "Claimed";
                obj_Coin.SetActive(false);
            }
        }
    }


    public override void Open()
    {
        // Blocks the tab bar and shows the cover until DelayOpenblockform lifts both 0.8 seconds
        // later.
        UIManager.instance.formTab.cgForm.blocksRaycasts = false;
        UIManager.instance.img_HideTabs.gameObject.SetActive(true);
        // The liked state persists in the PlayerPrefs key "liked", which LikePage writes.
        if (PlayerPrefs.GetInt("liked") == 1)
        {
            isLiked = true;
        }
        else
        {
            isLiked = false;
        }
        animFreeCoin.MoveIn();
        base.Open();
        StartCoroutine(DelayOpenblockform());
        #region Function Time Watch Video
        if (PlayerPrefs.GetString("Watchedvideo_Free") != string.Empty)
        {
            // Remaining time is the stored end minus now: an end 90 seconds ahead gives
            // countdownTime 90. An end already past zeroes the count and empties the key, making
            // the video available again.
            unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Free", UnbiasedTime.Instance.Now().AddSeconds(0));
            timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
            Debug.Log(timeRemainingVideo.TotalSeconds);
            if (timeRemainingVideo.TotalSeconds > 0)
            {
                countdownTime = (int)timeRemainingVideo.TotalSeconds;
            }
            else
            {
                countdownTime = 0;
                PlayerPrefs.SetString("Watchedvideo_Free", string.Empty);//Time watch video=null; Co the xem video				
            }
            // This runs even at zero. In that case the coroutine skips its loop and its tail hides
            // the timer object.
            StartCountDown();
        }
        else
        {
            obj_timeWatchVideo_coin.SetActive(false);
        }
        #endregion
    }
    IEnumerator DelayOpenblockform()
    {
        yield return new WaitForSeconds(.8f);
        this.cgForm.blocksRaycasts = true;
        UIManager.instance.img_HideTabs.gameObject.SetActive(false);
        UIManager.instance.formTab.cgForm.blocksRaycasts = true;
    }
    /// <summary>
    /// On resume, recomputes countdownTime from the stored end so that time spent in the background
    /// counts. A running coroutine continues from the new value. No countdown is started here.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause == false)
        {
            if (PlayerPrefs.GetString("Watchedvideo_Free") != string.Empty)
            {
                unbiasedTimerEnd_WatchVideo = ReadTimestamp("Watchedvideo_Free", UnbiasedTime.Instance.Now().AddSeconds(0));
                timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
                Debug.Log(timeRemainingVideo.TotalSeconds);
                if (timeRemainingVideo.TotalSeconds > 0)
                {
                    countdownTime = (int)timeRemainingVideo.TotalSeconds;
                }
                else
                {
                    countdownTime = 0;
                    PlayerPrefs.SetString("Watchedvideo_Free", string.Empty);//Time watch video=null; Co the xem video				
                }
            }
            else
            {
                obj_timeWatchVideo_coin.SetActive(false);
            }
        }
    }

    public override void Close()
    {
        animFreeCoin.MoveOut();
        obj_timeWatchVideo_coin.SetActive(false);
        base.Close();
    }
    #region Function Time Watch Video
    /// <summary>
    /// Starts a cooldown of timeToWatchFree seconds and stores its end. If the timer is already
    /// visible, the running coroutine picks up the new countdownTime on its next tick instead of a
    /// second one starting.
    /// </summary>
    public void CallTimeWatchVideoCoin()
    {
        unbiasedTimerEnd_WatchVideo = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timeToWatchFree);
        timeRemainingVideo = unbiasedTimerEnd_WatchVideo - UnbiasedTime.Instance.Now();
        WriteTimestamp("Watchedvideo_Free", unbiasedTimerEnd_WatchVideo);
        countdownTime = (int)timeRemainingVideo.TotalSeconds;

        if (obj_timeWatchVideo_coin.activeInHierarchy)
        {
            /// do not thing
        }
        else
        {
            StartCountDown();
        }
    }

    // Stops the countdown still running, if any, so that only one ticks.
    void StartCountDown()
    {
        if (countdown != null)
        {
            StopCoroutine(countdown);
        }
        countdown = StartCoroutine(CountDownTimer());
    }
    /// <summary>
    /// Decrements before formatting, so the first value shown is one below the start. For example,
    /// 3725 becomes 3724: hour 1, 124 seconds past the hour, minute 2, second 4, shown as 01:02:04.
    /// </summary>
    public IEnumerator CountDownTimer()
    {
        while (countdownTime > 0)
        {
            yield return new WaitForSeconds(1);//1f
            countdownTime--;
            int hour = countdownTime / 3600;
            int secondsPastHour = countdownTime - (hour * 3600);
            int minute = secondsPastHour / 60;
            int second = secondsPastHour - (minute * 60);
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

            // The timer object appears only after the first tick, one second after the countdown
            // starts.
            if (obj_timeWatchVideo_coin.activeInHierarchy == false)
            {
                obj_timeWatchVideo_coin.SetActive(true);
            }
            txt_TimeCoin.text = strhour + strminute + strsecond;
        }

        // Reaching zero clears the stored end, so WatchVideo is allowed again.
        countdownTime = 0;
        PlayerPrefs.SetString("Watchedvideo_Free", string.Empty);
        obj_timeWatchVideo_coin.SetActive(false);

    }
    #endregion
    /// <summary>
    /// Sets the "rated" flag before CheckRateApp runs, then opens the popup and assigns its text.
    /// </summary>
    public void Rate()
    {
        Debug.Log("Rate it");
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dragonherobattle");
        PlayerPrefs.SetInt("rated", 1);
        CC_Interface.Current.CheckRateApp();
        popupInfor.Open();
        popupInfor.strInfor = "Thank you!\n Wish you happy gaming";
    }
    /// <summary>
    /// Pays 200 gold once. The early return and the persisted "liked" flag keep later calls from
    /// paying again, including after a restart.
    /// </summary>
    public void LikePage()
    {
        if (isLiked == true)
        {
            return;
        }

        Application.OpenURL("https://www.facebook.com/examplestudio/");
        popupInfor.isSuccess = true;
        popupInfor.Open();
        popupInfor.strInfor = UIConstant.GlobalData.rewardLikePage;
        isLiked = true;
        ConfigManager.instance.Gold += 200;
        PlayerPrefs.SetInt("liked", 1);
    }

    #region Watch video to get free coins
    /// <summary>
    /// Call video ad
    /// </summary>
    public void WatchVideo()
    {
        // Refuses while a cooldown is visible or still stored in PlayerPrefs.
        if (obj_timeWatchVideo_coin.activeInHierarchy || PlayerPrefs.GetString("Watchedvideo_Free", string.Empty) != string.Empty)
        {
            return;
        }
        CC_Interface.Current.ShowVideoAd(CC_Interface.TypeWatchAds.FreeCoin);
    }
    #endregion
    #region Watch Video To Earn Gems
    public void WatchVideoToEarnGem()
    {
        CC_Interface.Current.ShowVideoAd(CC_Interface.TypeWatchAds.FreeGem);
    }
    #endregion
    #region Utilities
    private IEnumerator DisableButtonForSeconds(GameObject GO, float DisableTime)
    {
        // We disable all button that use click sound
        GEAnimSystem.Instance.EnableButton(GO.transform, false);

        // Wait for D seconds
        yield return new WaitForSeconds(DisableTime);

        // We enable all button that use click sound
        GEAnimSystem.Instance.EnableButton(GO.transform, true);
    }
    /// <summary>
    /// A missing key reads as "0" and returns defaultValue. Otherwise the string is parsed as the
    /// Int64 that WriteTimestamp stored and rebuilt with DateTime.FromBinary.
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

    void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }

    #endregion
}
