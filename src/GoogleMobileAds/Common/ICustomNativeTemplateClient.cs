using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Handles interactions for custom native template.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns ID of the template.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns the image data for the given key as a byte array.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns available assets that have been loaded along with the native ad.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns a string of the desired key.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Performs a click on the asset with the given name.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Call this method when you have a valid impression on a native ad.
        /// </summary>
        void RecordImpression();
    }
}
