// Stands in for the ad network's SDK, which is not on this machine: no ad is fetched or shown, a
// loaded banner only prints the ad unit it was asked for.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdRequest
    {
    }

    public class BannerView
    {
        readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) => Console.WriteLine("banner loaded for ad unit " + adUnitId);
    }
}
