namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A native ad's template type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so default(NativeAdType) is CustomTemplate.
        /// </summary>
        CustomTemplate
    }
}
