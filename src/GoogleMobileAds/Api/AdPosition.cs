namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdPosition defines the various position of an ad on the banner.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top and Bottom are centred horizontally; the corner values pin the banner to that
        /// corner.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
