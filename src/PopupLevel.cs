using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map's level popup: the level and its bosses, a play button and a coin video (reward 8)
/// with a cooldown of CC_Interface.timePlay seconds, kept like the free-coins one.
/// </summary>
public class PopupLevel : PopupBase
{
    // Shown level, one-based.
    public int levelCurrent;
    public Text txt_Level;
    // One image per boss slot; the sprites are indexed by enemy id.
    public Image[] lstImgBoss;
    public Sprite[] lstSprBoss;
    public GameObject obj_timeWatchVideo;
    public Text txt_TimeVideo;

    const string keyTime = "Watchedvideo_Level";
    int countdownTime;
    Coroutine countdown;

    public override void Open()
    {
        base.Open();
        // Resume a cooldown saved earlier (end time as DateTime.ToBinary, empty when none).
        if (PlayerPrefs.GetString(keyTime) != string.Empty)
        {
            TimeSpan remain = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(keyTime))) - UnbiasedTime.Instance.Now();
            countdownTime = remain.TotalSeconds > 0 ? (int)remain.TotalSeconds : 0;
            StartCountDown();
        }
        else
        {
            obj_timeWatchVideo.SetActive(false);
        }
    }

    public void RenderItem(int count, List<int> idEnemies)
    {
        txt_Level.text = "LEVEL " + levelCurrent;
        for (int i = 0; i < lstImgBoss.Length; i++)
        {
            lstImgBoss[i].gameObject.SetActive(i < count);
            if (i < count)
            {
                lstImgBoss[i].overrideSprite = lstSprBoss[idEnemies[i]];
            }
        }
    }

    public void OnClickPlay()
    {
        UIManager.instance.OpenLoadingScene();
    }

    public void WatchVideo()
    {
        // Refused while a cooldown runs.
        if (PlayerPrefs.GetString(keyTime) != string.Empty)
        {
            return;
        }
        CC_Interface.Current.ShowVideoAd(8);
    }

    /// <summary>
    /// Starts the cooldown after a watched video and saves its end time.
    /// </summary>
    public void CallTimeWatchVideoCoin()
    {
        DateTime end = UnbiasedTime.Instance.Now().AddSeconds(CC_Interface.Current.timePlay);
        PlayerPrefs.SetString(keyTime, end.ToBinary().ToString());
        countdownTime = (int)CC_Interface.Current.timePlay;
        StartCountDown();
    }

    void StartCountDown()
    {
        if (countdown != null)
        {
            StopCoroutine(countdown);
        }
        countdown = StartCoroutine(CountDownTimer());
    }

    /// <summary>
    /// Shows hh:mm:ss once a second; at zero clears the saved cooldown and hides the timer.
    /// </summary>
    IEnumerator CountDownTimer()
    {
        while (countdownTime > 0)
        {
            obj_timeWatchVideo.SetActive(true);
            txt_TimeVideo.text = TimeSpan.FromSeconds(countdownTime).ToString(@"hh\:mm\:ss");
            yield return new WaitForSeconds(1);
            countdownTime--;
        }
        PlayerPrefs.SetString(keyTime, string.Empty);
        obj_timeWatchVideo.SetActive(false);
        countdown = null;
    }
}
