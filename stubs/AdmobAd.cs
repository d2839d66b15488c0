// A plain stand-in for the AdMob plug-in: no ad service is reached. It records that an interstitial
// was loaded, and prints one line each time one is shown after a load.
using System;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    bool loaded;

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd(bool testing) => loaded = true;

    public void ShowInterstitialAd()
    {
        if (loaded)
            Console.WriteLine("[ad] interstitial shown");
    }
}
