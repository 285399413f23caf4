using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    // The position of the ad on the screen.
    public enum AdPosition {Top, Bottom}
}
