namespace GoogleMobileAds.Common
{
    using UnityEngine;

    using GoogleMobileAds.Api;

    // Defines a client object which communicates with the native library to make
    // operations for a banner view.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a client object for banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an add on banner view.
        void LoadAd(AdRequest request);

        // Shows an add on banner view.
        void ShowBannerView();

        // Hides an add on banner view.
        void HideBannerView();

        // Destroys banenr view.
        void DestroyBannerView();
    }
}
