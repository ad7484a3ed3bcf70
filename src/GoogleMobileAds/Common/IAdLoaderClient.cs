using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Interface for receiving events from an Ad loader.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Called when an native ad failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when an native custom template ad was loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads the ad with default priority.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
