namespace GoogleMobileAds.Api
{
    // Enum containing gender options.
    public enum Gender
    {
        // Unknown gender.
        Unknown,
        // Male gender.
        Male,
        // Female gender.
        Female
    }
}
