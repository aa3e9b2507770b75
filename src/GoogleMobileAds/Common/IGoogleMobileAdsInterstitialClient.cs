namespace GoogleMobileAds.Common
{
    using UnityEngine;

    using GoogleMobileAds.Api;

    // Defines a client object which communicates with the native library to make
    // operations for an interstitial ad.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates a client object for the interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad on an interstitial ad.
        void LoadAd(AdRequest request);

        // Determines whether an interstitial ad is loaded.
        bool IsLoaded();

        // Shows an interstitial ad.
        void ShowInterstitial();

        // Destroys an interstitial ad.
        void DestroyInterstitial();
    }
}
