using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for SDK-wide settings. Volume and mute apply to every ad in the app, not per
    /// ad.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize the Google Mobile Ads SDK with the specified App ID.
        /// </summary>
        /// <param name="appId">App identifier.</param>
        void Initialize(string appId);

        /// <summary>
        /// Sets the SDK's volume within the app.
        /// </summary>
        /// <param name="volume">A value between 0.0f and 1.0f representing the desired media volume.
        /// </param>
        void SetApplicationVolume(float volume);

        /// <summary>
        /// Set whether the SDK should be muted within the app.
        /// </summary>
        /// <param name="muted">If set to <c>true</c> muted.</param>
        void SetApplicationMuted(bool muted);
    }
}
