// Stand-in for the AdMob plug-in, an ad service that is not rebuilt: it shows no ad and prints what it would show.
using System;
using UnityEngine;

public class AdMob : MonoBehaviour
{
    public static AdMob Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowInterstitialBanner()
    {
        Console.WriteLine("AdMob: an interstitial banner would show here");
    }
}
