// Stand-in for the ad network's SDK (a service): each ad is a log line, and a rewarded video is
// reported watched to the end.
using System;
using UnityEngine;

public static class AdNetwork
{
    public static void ShowInterstitial()
    {
        Debug.Log("Ad: interstitial");
    }

    public static void ShowRewardedVideo(Action onWatched)
    {
        Debug.Log("Ad: rewarded video, watched");
        onWatched();
    }
}
