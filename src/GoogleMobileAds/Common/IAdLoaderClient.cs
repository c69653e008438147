using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // IAdLoaderClient is an interface for the native ad loader.
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// LoadAd returns nothing, so every load outcome arrives through these two events.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> onCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);

    }
}
