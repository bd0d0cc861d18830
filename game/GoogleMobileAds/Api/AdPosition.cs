namespace GoogleMobileAds.Api
{
    // When the banner view is set to one of the pre-defined positions, this value represents the
    // position of the banner view on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0 and BottomRight is 5. CreateBannerView receives one of these.
        /// </summary>
        Top,

        Bottom,

        TopLeft,

        TopRight,

        BottomLeft,

        BottomRight
    };
}
