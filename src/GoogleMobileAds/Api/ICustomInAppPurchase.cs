namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface that represents a Custom In-App Purchase
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Store-specific product Id that is purchased
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the developer's resolution of the purchase.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
