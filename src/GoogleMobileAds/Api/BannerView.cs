/*
 * Wraps a banner around a client made in the constructor, which gets this banner as its listener
 * and is told at once to create the view. LoadAd, Show and Hide go straight to the client. The
 * client answers through the IAdListener methods, each of which raises one event, so handlers run
 * whenever the client makes those calls, which may be before LoadAd returns.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner at a fixed place on the screen; its client does the work and reports back through
    /// the IAdListener calls, which raise the matching events.
    /// </summary>
    public class BannerView : IAdListener
    {
        private readonly IGoogleMobileAdsBannerClient client;

        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new AdNetworkClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }

        /// <summary>
        /// The Fire methods are implemented explicitly, so they can only be reached through
        /// IAdListener. With no handler attached, the null check makes each one do nothing.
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
