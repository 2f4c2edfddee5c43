// Plain stand-in for the ConsoliAds ad SDK: it shows no ad and records each request (kind and
// index) for the host to read, and logs it.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    static ConsoliAds instance;

    /// <summary>Every request in order, e.g. ("interstitial", 4).</summary>
    public static readonly List<(string kind, int index)> Requests = new List<(string kind, int index)>();

    public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

    public void ShowInterstitial(int sceneIndex) { Record("interstitial", sceneIndex); }
    public void ShowRewardedVideo(int sceneIndex) { Record("rewarded video", sceneIndex); }
    public void ShowBanner(int sceneIndex) { Record("banner", sceneIndex); }
    public void HideBanner() { Record("hide banner", -1); }

    static void Record(string kind, int index)
    {
        Requests.Add((kind, index));
        Debug.Log("[Ads] " + kind + (index < 0 ? "" : " " + index));
    }
}
