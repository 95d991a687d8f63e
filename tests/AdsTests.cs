using GoogleMobileAds.Api;
using NewAdmob;
using UnityEngine;
using Xunit;

public class AdsTests {
	[Fact]
	public void MenuStartsTheAdsAndAWinShowsOneInterstitial () {
		Game.Start();
		Assert.Contains("[ad] banner YOUR_BANNER_AD_UNIT_ID at the Bottom", Game.Screen.ToString());
		Assert.True(Admob.Interstitial.IsLoaded());

		Game.Level(1, 1).Win();
		Assert.Equal(1, Game.Interstitials());
		Assert.True(Admob.Interstitial.IsLoaded());
	}

	[Fact]
	public void EscapeShowsTheLoadedInterstitialThenQuits () {
		Game.Start();
		Input.Release(KeyCode.Escape);
		Physics.Frame(0.05f);
		Assert.Equal(1, Game.Interstitials());
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void EscapeWithNoInterstitialLoadedQuitsAtOnce () {
		Game.Start();
		// A new ad that was never loaded reports IsLoaded false, so the exit path quits without
		// showing anything.
		Admob.Interstitial = new InterstitialAd("not loaded");
		Input.Release(KeyCode.Escape);
		Physics.Frame(0.05f);
		Assert.Equal(0, Game.Interstitials());
		Assert.True(Application.quitRequested);
		Application.quitRequested = false;
		Admob.ShowExitInterstitial();
		Assert.True(Application.quitRequested);
	}
}
