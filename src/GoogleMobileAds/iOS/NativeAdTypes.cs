/*
 * Groups three independent flags, one for each native ad kind named by its fields.
 */
using UnityEngine;

using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.iOS
{
    public struct NativeAdTypes
    {
        public bool customTemplateAd;

        public bool appInstallAd;

        public bool contentAd;
    }
}
