// Stand-in for the Google Mobile Ads plug-in: the GoogleMobileAds.Api types that the game's
// scripts use, with only the members they call. No network and no real ads: a banner only says
// when it is shown or hidden.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class BannerView
    {
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request) { }

        public void Show()
        {
            if (!shown) Console.WriteLine("banner shown");
            shown = true;
        }

        public void Hide()
        {
            if (shown) Console.WriteLine("banner hidden");
            shown = false;
        }

        // A destroyed banner leaves the screen.
        public void Destroy() { Hide(); }
    }
}
