// A plain stand-in for the plugin's Android banner client, with no ad network behind it: a request is filled
// at once, and the banner a phone would show is printed as one line.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private IAdListener listener;
        private string adUnitId;
        private AdSize adSize;
        private AdPosition position;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.adSize = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            listener.FireAdLoaded();
            ShowBannerView();
        }

        public void ShowBannerView()
        {
            Console.WriteLine("[ad] banner " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " at the " + position);
        }

        // Nothing is on a screen here to hide or take down.
        public void HideBannerView() { }

        public void DestroyBannerView() { }
    }
}
