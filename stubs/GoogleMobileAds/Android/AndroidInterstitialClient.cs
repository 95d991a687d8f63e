// A plain stand-in for the plugin's Android interstitial client, with no ad network: requests fill at once;
// a shown ad prints, closes and is used up.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        private IAdListener listener;
        private string adUnitId;
        private bool loaded;

        public AndroidInterstitialClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (loaded)
            {
                loaded = false;
                listener.FireAdOpened();
                Console.WriteLine("[ad] interstitial " + adUnitId + " shown, then closed");
                // Closed fires within Show here; a real ad closes when dismissed.
                listener.FireAdClosed();
            }
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
}
