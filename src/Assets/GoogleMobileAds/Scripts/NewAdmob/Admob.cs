/*
 * Keeps one bottom banner and one interstitial for the game. Closing an interstitial loads a fresh
 * one with the same unit id, unless it was shown as the exit ad, in which case closing quits the
 * app. ShowExitInterstitial quits at once when no ad is loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace NewAdmob {
	public static class Admob {
		public static BannerView Banner;
		public static InterstitialAd Interstitial;
		static string interstitialId;
		static bool quitOnClose;

		public static void BannerStart(string adUnitId){
			Banner = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
			Banner.LoadAd(new AdRequest.Builder().Build());
		}

		public static void InterstitialStart(string adUnitId){
			interstitialId = adUnitId;
			// Reset for each new ad, so only the ad shown by ShowExitInterstitial quits on close.
			quitOnClose = false;
			Interstitial = new InterstitialAd(adUnitId);
			Interstitial.AdClosed += InterstitialClosed;
			Interstitial.LoadAd(new AdRequest.Builder().Build());
		}

		static void InterstitialClosed(object sender, System.EventArgs args){
			if(quitOnClose){
				Application.Quit();
			}else{
				InterstitialStart(interstitialId);
			}
		}

		public static void ShowInterstitial(){
			if(Interstitial != null && Interstitial.IsLoaded()){
				Interstitial.Show();
			}
		}

		public static void ShowExitInterstitial(){
			if(Interstitial != null && Interstitial.IsLoaded()){
				quitOnClose = true;
				Interstitial.Show();
			}else{
				Application.Quit();
			}
		}
	}
}
