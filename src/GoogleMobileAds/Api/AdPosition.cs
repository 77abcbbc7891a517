namespace GoogleMobileAds.Api
{
    // Position where a view should be placed within its container.
    public enum AdPosition
    {
        /// <summary>
        /// Position where an ad view is placed within its container.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
