namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specify the desired gender for ad personalization.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is listed first, so default(Gender) is Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
