using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // ICustomNativeTemplateClient is the interface that provides getters for everything in a custom
    // native template ad.
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Image assets come back as raw bytes keyed by asset name.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// These names are the keys accepted by GetText and GetImageByteArray.
        /// </summary>
        List<string> GetAvailableAssetNames();

        string GetText(string key);

        // Call to notify the Google Mobile Ads SDK that the user has clicked on the ad.
        void PerformClick(string assetName);

        // Call to notify the Google Mobile Ads SDK that an impression has occurred with the ad.
        void RecordImpression();
    }
}
