namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform client behind the ad loader. Results come through the two events, not from LoadAd.
    /// </summary>
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Sends a request to Google AdMob to load a native ad.
        /// </summary>
        /// <param name="request">
        /// The request.
        /// </param>
        void LoadAd(AdRequest request);
    }
}
