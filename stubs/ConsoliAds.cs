// Stand-in for the ConsoliAds ad service: no network and no ads. A rewarded video loaded at an index
// is available until it is shown once; showing it raises onRewardedVideoAdCompletedEvent, as a video
// watched to its end would.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    static ConsoliAds instance;
    readonly HashSet<int> loaded = new HashSet<int>();

    public static event Action onRewardedVideoAdCompletedEvent;

    public static ConsoliAds Instance
    {
        get
        {
            if (instance == null) instance = new ConsoliAds();
            return instance;
        }
    }

    public void initialize(bool userConsent) { Debug.Log("ConsoliAds initialize"); }
    public void ShowBanner(int sceneIndex) { Debug.Log("ConsoliAds banner " + sceneIndex); }
    public void LoadRewarded(int sceneIndex) { loaded.Add(sceneIndex); }
    public bool IsRewardedVideoAvailable(int sceneIndex) { return loaded.Contains(sceneIndex); }

    public void ShowRewardedVideo(int sceneIndex)
    {
        if (loaded.Remove(sceneIndex) && onRewardedVideoAdCompletedEvent != null) onRewardedVideoAdCompletedEvent();
    }
}
