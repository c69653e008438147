/*
 * Declares the banner ad contract: create a view at a size and position, load it with a request,
 * show, hide or destroy it, with events over its lifecycle.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // IBannerClient is an interface for a banner ad.
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Size and position are fixed at creation; no member here changes them later.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();


    }

}
