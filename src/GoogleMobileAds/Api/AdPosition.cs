namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the ad's position in the app.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Places the ad at the top of the screen.
        /// </summary>
        Top,
        /// <summary>
        /// Places the ad at the bottom of the screen.
        /// </summary>
        Bottom,
    }
}
