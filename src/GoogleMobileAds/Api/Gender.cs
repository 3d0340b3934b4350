namespace GoogleMobileAds.Api
{
    // Defines the allowed gender types to use when making ad requests.
    public enum Gender
    {
        // Represents the unknown gender.
        Unknown,

        // Represents the male gender.
        Male,

        // Represents the female gender.
        Female,
    }
}
