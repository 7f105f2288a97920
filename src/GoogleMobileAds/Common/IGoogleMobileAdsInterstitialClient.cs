/*
 * Declares the interstitial operations: create it for an ad unit, load a request, ask IsLoaded,
 * show it and destroy it.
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
