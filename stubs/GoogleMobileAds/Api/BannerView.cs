// A plain stand-in for the Google Mobile Ads plugin's BannerView: it hands its work to the platform's client.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class BannerView : IAdListener
    {
        private IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        /// <summary>
        /// Dropped here; the real view raises them as events.
        /// </summary>
        public void FireAdLoaded() { }

        public void FireAdFailedToLoad(string message) { }

        public void FireAdOpened() { }

        public void FireAdClosing() { }

        public void FireAdClosed() { }

        public void FireAdLeftApplication() { }
    }
}
