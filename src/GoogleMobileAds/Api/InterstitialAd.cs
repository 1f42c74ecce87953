/*
 * Wraps a full-screen ad around a client made in the constructor, which gets this ad as its
 * listener and is then told to create the ad. LoadAd, IsLoaded, Show and Destroy pass straight to
 * the client. The client reports back through the IAdListener methods, each of which raises one
 * event and needs no handler attached.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A full-screen ad, shown once it has loaded; its client does the work and reports back through
    /// the IAdListener calls, which raise the matching events.
    /// </summary>
    public class InterstitialAd : IAdListener
    {
        private readonly IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public InterstitialAd(string adUnitId)
        {
            client = new AdNetworkClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        /// <summary>
        /// The ad holds no loaded state of its own; each call asks the client again and returns its
        /// current answer.
        /// </summary>
        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        public void Destroy()
        {
            client.DestroyInterstitial();
        }

        /// <summary>
        /// This is an explicit implementation, so only code holding the ad as an IAdListener can
        /// raise its events.
        /// </summary>
        void IAdListener.FireAdLoaded()
        {
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
        }

        void IAdListener.FireAdOpened()
        {
            AdOpened?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosing()
        {
            AdClosing?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosed()
        {
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdLeftApplication()
        {
            AdLeftApplication?.Invoke(this, EventArgs.Empty);
        }
    }
}
