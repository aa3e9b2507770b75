namespace GoogleMobileAds.Common
{
    /// <summary>
    /// A listener for receiving notifications during the lifecycle of an ad.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is successfully received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when the app is about to present a full screen view.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when the ad is about to close.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when the ad has closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad leaves the app (for example, to go to the browser).
        /// </summary>
        void FireAdLeftApplication();
    }
}
