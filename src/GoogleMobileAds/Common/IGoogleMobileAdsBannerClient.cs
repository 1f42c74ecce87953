namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner and interstitial clients report ad lifecycle events through these callbacks.
    /// </summary>
    internal interface IAdListener
    {
        // Called when an ad request has successfully loaded.
        void FireAdLoaded();

        // Called when an ad request failed to load.
        void FireAdFailedToLoad(string message);

        // Called when an ad is clicked.
        void FireAdOpened();

        // Called when an ad is about to cause the application to exit.
        void FireAdClosing();

        // Called when app regains keyboard focus.
        void FireAdClosed();

        // Called when the user is about to return to the application after
        // clicking on an ad.
        void FireAdLeftApplication();
    }

    /// <summary>
    /// Platform-specific banner backend; CreateBannerView must be called before LoadAd, show or
    /// hide.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a GoogleMobileAdsBanner.
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                              GoogleMobileAds.Api.AdPosition position);

        // Load an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Shows the GoogleMobileAdsBanner on the screen.
        void ShowBannerView();

        // Hides the GoogleMobileAdsBanner from the user's view.
        void HideBannerView();

        // Destroys the GoogleMobileAdsBanner.
        void DestroyBannerView();
    }
}
