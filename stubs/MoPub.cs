// Stand-in for the MoPub ads SDK and the ad networks that it mediates, which are not rebuilt here:
// only what the ad units call. No network is reached: a requested ad is ready at once, and a shown
// ad closes at once with its reward earned.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPub
{
    static readonly HashSet<string> ReadyAdUnits = new HashSet<string>();

    public static void Initialize()
    {
        Debug.Log("MoPub initialized.");
    }

    public static void RequestAd(string adUnit)
    {
        ReadyAdUnits.Add(adUnit);
    }

    public static bool IsAdReady(string adUnit)
    {
        return ReadyAdUnits.Contains(adUnit);
    }

    public static void ShowAd(string adUnit, Action<bool> onClosed)
    {
        ReadyAdUnits.Remove(adUnit);
        Debug.Log("MoPub showed the ad of unit " + adUnit + ".");
        onClosed(true);
    }

    public static void ShowBanner(string adUnit, bool shown)
    {
        Debug.Log("MoPub " + (shown ? "showed" : "hid") + " the banner of unit " + adUnit + ".");
    }

    public static void DestroyAd(string adUnit)
    {
        ReadyAdUnits.Remove(adUnit);
    }
}

public static class AdZoneInit
{
    public static void Initialize()
    {
        Debug.Log("Ad networks set up: no network is reached by this stand-in.");
    }
}
