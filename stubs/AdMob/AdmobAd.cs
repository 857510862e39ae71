// Stand-in for the AdMob ad plug-in: no ad service here. It keeps whether an interstitial is loaded
// and prints what it would do.
using System;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    bool interstitialLoaded;

    public static AdmobAd Instance() => instance;

    public void ShowBannerAd() => Console.WriteLine("ad: banner shown");

    public void LoadInterstitialAd(bool option)
    {
        interstitialLoaded = true;
        Console.WriteLine("ad: interstitial loaded");
    }

    /// <summary>Shows the loaded interstitial, if there is one; it is then used up.</summary>
    public void ShowInterstitialAd()
    {
        Console.WriteLine(interstitialLoaded ? "ad: interstitial shown" : "ad: no interstitial loaded");
        interstitialLoaded = false;
    }
}
