using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Says why an ad request failed to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
