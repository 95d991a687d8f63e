namespace GoogleMobileAds.Api
{
    // Represents the position on the screen at which an AdView is rendered.
    public enum AdPosition
    {
        // The banner appears the top of the screen.
        Top,
        // The banner appears the bottom of the screen.
        Bottom
    }
}
