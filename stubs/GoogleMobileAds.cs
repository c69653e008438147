// Stand-in for the Google Mobile Ads plugin's types that src/GoogleMobileAds names and doesn't
// hold. Nothing calls them: they only have to exist.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
