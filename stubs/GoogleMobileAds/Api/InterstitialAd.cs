// A plain stand-in for the Google Mobile Ads plugin's InterstitialAd: it hands its work to the platform's client.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd : IAdListener
    {
        private IGoogleMobileAdsInterstitialClient client;

        // Raised when the shown ad is closed.
        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        public void FireAdClosed()
        {
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void FireAdLoaded() { }

        public void FireAdFailedToLoad(string message) { }

        public void FireAdOpened() { }

        public void FireAdClosing() { }

        public void FireAdLeftApplication() { }
    }
}
