/*
 * Contract for an interstitial client. CreateInterstitialAd sets the unit ID and LoadAd requests
 * an ad. IsLoaded tells callers whether ShowInterstitial has an ad ready.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
