using UnityEngine;

/// <summary>
/// Shows ads through the ads plug-in and hands a rewarded video's results to CC_Interface.
/// </summary>
public class CC_Ad : MonoBehaviour
{
    public static CC_Ad Current;

    void Awake()
    {
        Current = this;
        // Static handlers, removed first so a reloaded scene never adds them twice.
        GoogleMobileAd.OnRewarded -= Rewarded;
        GoogleMobileAd.OnRewarded += Rewarded;
        GoogleMobileAd.OnRewardedVideoAdClosed -= VideoClosed;
        GoogleMobileAd.OnRewardedVideoAdClosed += VideoClosed;
    }

    static void Rewarded()
    {
        CC_Interface.Current.OnRewardAdcallback();
    }

    static void VideoClosed()
    {
        CC_Interface.Current.HandlerCloseVideo();
    }

    public void ShowVideo()
    {
        GoogleMobileAd.ShowRewardedVideo();
    }

    public void ShowInterstitial()
    {
        GoogleMobileAd.ShowInterstitialAd();
    }
}
