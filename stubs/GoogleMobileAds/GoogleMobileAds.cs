// Stand-in for the ad SDK's types that the game's copy of it lacks, written plainly from their
// callers, and a banner client that reaches no network and shows no ad content: it reports what
// it does for the host to print.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal class BannerClient : IBannerClient
    {
#pragma warning disable CS0067
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore CS0067

        AdPosition position;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
        public void LoadAd(AdRequest request) { }
        public void ShowBannerView() { MonoBehaviour.print("banner shown at " + position); }
        public void HideBannerView() { MonoBehaviour.print("banner hidden"); }
        public void DestroyBannerView() { MonoBehaviour.print("banner destroyed"); }
    }
}
