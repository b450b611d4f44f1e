namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position options for a banner ad.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom
    };
}
