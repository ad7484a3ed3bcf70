namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface that represents a custom in-app purchase processor.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// The implementer reports the outcome through purchase.RecordResolution.
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
