using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Shows a banner at the bottom while its scene is up; CloseBanner removes it.
/// </summary>
public class A_Ad : MonoBehaviour
{
    public string sBannerAdUnitId = "banner-ad-unit-id";

    IBannerClient bannerClient;

    void Start()
    {
        bannerClient = new BannerClient();
        bannerClient.CreateBannerView(sBannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerClient.LoadAd(new AdRequest());
        bannerClient.ShowBannerView();
    }

    public void CloseBanner()
    {
        bannerClient.DestroyBannerView();
    }
}
