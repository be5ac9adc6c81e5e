// Stand-in for the Google Mobile Ads plug-in's GoogleMobileAd (not the real plug-in): every ad plays to its end at once, unless a test closes it early.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleMobileAd
{
    // A video is always loaded here.
    public static readonly bool IsRewardedVideoReady = true;

    // Only a test sets this: the next videos are closed before their end and reward nothing.
    public static bool CloseEarly;

    // Every ad shown, in order: "rewarded video" or "interstitial".
    public static readonly List<string> Shown = new List<string>();

    public static event Action OnRewarded;
    public static event Action OnRewardedVideoAdClosed;

    // Rewarded (when watched to the end), then closed.
    public static void ShowRewardedVideo()
    {
        Debug.Log("Ad: rewarded video");
        Shown.Add("rewarded video");
        if (!CloseEarly && OnRewarded != null)
        {
            OnRewarded();
        }
        if (OnRewardedVideoAdClosed != null)
        {
            OnRewardedVideoAdClosed();
        }
    }

    // Nothing listens for an interstitial's end.
    public static void ShowInterstitialAd()
    {
        Debug.Log("Ad: interstitial");
        Shown.Add("interstitial");
    }

    // For Engine.Reset: plays to the end, nothing shown, no subscribers.
    internal static void Reset()
    {
        CloseEarly = false;
        Shown.Clear();
        OnRewarded = null;
        OnRewardedVideoAdClosed = null;
    }
}
