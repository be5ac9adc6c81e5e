/*
 * Awake loads six counters from PlayerPrefs keys prefixed mission_, each 0 for a new player. Every
 * property setter stores the new value in memory and writes it straight back. Reads therefore
 * never touch PlayerPrefs, and a change such as CoinEarn += 50 is saved at once. Setters accept
 * any value, negative ones included.
 */
using UnityEngine;

/// <summary>
/// The counters that VIP missions are checked against, saved in PlayerPrefs as they change. The
/// first copy is kept across scenes; a later copy removes its own object.
/// </summary>
public class MissionVIP : MonoBehaviour
{
    public static MissionVIP instance;

    private int timeWatchVideo;
    private int coinEarn;
    private int spentDollar;
    private int openSSJGoku;
    private int matchWin;
    private int vipCurrent;

    private void Awake()
    {
        // A copy in a later scene returns before loading anything, so instance keeps the first
        // copy and its counters.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        // DontDestroyOnLoad keeps the object, and with it the counters, through scene loads.
        DontDestroyOnLoad(gameObject);
        timeWatchVideo = PlayerPrefs.GetInt("mission_TimeWatchVideo", 0);
        coinEarn = PlayerPrefs.GetInt("mission_CoinEarn", 0);
        spentDollar = PlayerPrefs.GetInt("mission_SpentDollar", 0);
        openSSJGoku = PlayerPrefs.GetInt("mission_OpenSSJGoku", 0);
        matchWin = PlayerPrefs.GetInt("mission_MatchWin", 0);
        vipCurrent = PlayerPrefs.GetInt("mission_VipCurrent", 0);
    }

    public int TimeWatchVideo
    {
        get => timeWatchVideo;
        // All six setters follow one pattern: set the field first, then write PlayerPrefs under
        // the property's name with a mission_ prefix.
        set
        {
            timeWatchVideo = value;
            PlayerPrefs.SetInt("mission_TimeWatchVideo", timeWatchVideo);
        }
    }

    public int CoinEarn
    {
        get => coinEarn;
        set
        {
            coinEarn = value;
            PlayerPrefs.SetInt("mission_CoinEarn", coinEarn);
        }
    }

    public int SpentDollar
    {
        get => spentDollar;
        set
        {
            spentDollar = value;
            PlayerPrefs.SetInt("mission_SpentDollar", spentDollar);
        }
    }

    public int OpenSSJGoku
    {
        get => openSSJGoku;
        set
        {
            openSSJGoku = value;
            PlayerPrefs.SetInt("mission_OpenSSJGoku", openSSJGoku);
        }
    }

    public int MatchWin
    {
        get => matchWin;
        set
        {
            matchWin = value;
            PlayerPrefs.SetInt("mission_MatchWin", matchWin);
        }
    }

    public int VipCurrent
    {
        get => vipCurrent;
        set
        {
            vipCurrent = value;
            PlayerPrefs.SetInt("mission_VipCurrent", vipCurrent);
        }
    }
}
