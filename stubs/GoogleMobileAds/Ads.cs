// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api). There is no network: a load
// succeeds at once and showing an ad writes one log line.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class AdRequest
    {
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Debug.Log("Interstitial ad shown: " + adUnitId);
        }
    }
}
