namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-specific interstitial backend; call ShowInterstitial only after IsLoaded returns
    /// true.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Load an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Return true if the ad is loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
