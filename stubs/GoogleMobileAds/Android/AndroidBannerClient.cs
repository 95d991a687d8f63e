// A plain stand-in for the plugin's Android banner client, with no ad network: it prints the banner at once.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private IAdListener listener;
        private string adUnitId;
        private AdPosition position;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            listener.FireAdLoaded();
            ShowBannerView();
        }

        public void ShowBannerView()
        {
            Console.WriteLine("[ad] banner " + adUnitId + " at the " + position);
        }

        /// <summary>
        /// Hiding does nothing in this stub, unlike the plugin, which hides the shown banner.
        /// </summary>
        public void HideBannerView() { }

        public void DestroyBannerView() { }
    }
}
