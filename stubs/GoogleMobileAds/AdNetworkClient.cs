// Stand-in for the ad network: no ad is fetched or drawn. Each call writes a line ("ad: ..."); a
// load always succeeds, and an interstitial that is shown opens and is closed at once, as if the
// player had dismissed it.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
    internal class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private string kind = "ad";
        private bool loaded;

        public AdNetworkClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            kind = "banner";
            Print("created for " + adUnitId + ", " + adSize.name + " at " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            kind = "interstitial";
            Print("created for " + adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            Print("requested");
            loaded = true;
            Print("loaded");
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            Print(loaded ? "is loaded" : "is not loaded");
            return loaded;
        }

        public void ShowBannerView()
        {
            Print("shown");
        }

        public void HideBannerView()
        {
            Print("hidden");
        }

        public void DestroyBannerView()
        {
            DestroyInterstitial();
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Print("shown");
            listener.FireAdOpened();
            listener.FireAdClosing();
            listener.FireAdClosed();
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            Print("destroyed");
        }

        private void Print(string what)
        {
            Console.WriteLine("ad: " + kind + " " + what);
        }
    }
}
