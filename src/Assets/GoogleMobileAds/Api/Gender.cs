namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an ad request's gender.
    /// </summary>
    public enum Gender
    {
        Unknown, // Gender is unknown and the AdMob network will attempt to infer from 
        // user's behavior.

        Male,    // Represents a male gender value.

        Female   // Represents a female gender value.
    }
}
