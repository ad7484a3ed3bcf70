namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface that represents a default in-app purchase processor.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Determines if a specific SKU is a valid purchase.
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Processes the completed in-app purchase.
        /// </summary>        
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        ///  <summary>
        ///  Gets the Android Public Key.
        ///  </summary>
        string AndroidPublicKey { get; }
    }
}
