namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface that represents a result of an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Store-specific product Id that is purchased
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Completes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
