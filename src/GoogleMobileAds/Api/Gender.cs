namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum specifying a user's gender.
    /// https://developers.google.com/mobile-ads-sdk/docs/dfp/unity/targeting#gender
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }
}
