// Stand-in for the mobile ads SDK, not the real one: no network, no real ad. An ad unit id loads an
// ad at once; showing it writes that it shows it, and then it is used up.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        /// <summary>An empty ad unit id loads nothing.</summary>
        public void LoadAd(AdRequest request) { loaded = !string.IsNullOrEmpty(adUnitId); }

        public bool IsLoaded() { return loaded; }

        /// <summary>Releases the ad: it can no longer show.</summary>
        public void Destroy() { loaded = false; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Interstitial ad shown: " + adUnitId);
        }
    }
}
