using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the banner of the ad unit that JsonGetData reads from the remote config.
/// </summary>
public class AdBanner : MonoBehaviour
{
    BannerView bannerView;

    public void RequestBanner(string adUnitId)
    {
        // The banner sits at the bottom of the screen, under the game.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest());
    }
}
