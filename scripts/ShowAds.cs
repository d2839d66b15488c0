/*
 * Preloads an AdMob interstitial at start and shows it when Globals.gameover turns 1; doOnce keeps
 * it from being shown again on later frames.
 */
using UnityEngine;

[System.Serializable]
public class ShowAds : MonoBehaviour
{
    public int doOnce;

    public virtual void Start()
    {
        AdmobAd.Instance().LoadInterstitialAd(true);
    }

    public virtual void Update()
    {
        if (Globals.gameover == 1 && doOnce == 0)
        {
            doOnce = 1;
            Debug.Log("Show ADS");
            AdmobAd.Instance().ShowInterstitialAd();
        }
    }

    public virtual void Main()
    {
    }
}
