using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Asks the ad service for an interstitial when it starts and shows it once it is loaded.
/// finishScript and gameOver add it to a new "Admob Ads" object when a run ends.
/// </summary>
public class AdmobInterstitial : MonoBehaviour
{
    // The publisher's interstitial ad unit id goes here.
    public string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    InterstitialAd interstitial;
    bool shown = false;

    void Start()
    {
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    void Update()
    {
        if (!shown && interstitial.IsLoaded())
        {
            shown = true;
            interstitial.Show();
        }
    }
}
