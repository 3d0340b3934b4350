namespace GoogleMobileAds.Api
{
    // Defines allowed positions of the banner ad view.
    public enum AdPosition
    {
        // Places the banner ad at the top of the screen.
        Top,

        // Places the the banner ad at the bottom of the screen.
        Bottom,
    }
}
