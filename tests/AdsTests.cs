using System;
using System.IO;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using NewAdmob;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AdsTests {
	// A fresh engine with the main menu's Start run, and the screen's lines caught.
	public static StringWriter Menu () {
		Engine.Reset();
		StringWriter screen = new StringWriter();
		Console.SetOut(screen);
		new GameObject("MainMenu").AddComponent<MainMenu>();
		Engine.Step(0.05f);
		return screen;
	}

	public static int Shown (StringWriter screen) {
		return Regex.Matches(screen.ToString(), @"\[ad\] interstitial").Count;
	}

	[Fact]
	public void MenuStartsTheAdsAndAWinShowsOneInterstitial () {
		StringWriter screen = Menu();
		Assert.Contains("[ad] banner YOUR_BANNER_AD_UNIT_ID 320x50 at the Bottom", screen.ToString());
		Assert.True(Admob.Interstitial.IsLoaded());

		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.CompleteObject = new GameObject("Complete");
		manager.Win();
		Assert.Equal(1, Shown(screen));
		Assert.True(Admob.Interstitial.IsLoaded());
	}

	[Fact]
	public void EscapeShowsTheLoadedInterstitialThenQuits () {
		StringWriter screen = Menu();
		Input.Release(KeyCode.Escape);
		Engine.Step(0.05f);
		Assert.Equal(1, Shown(screen));
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void EscapeWithNoInterstitialLoadedQuitsAtOnce () {
		StringWriter screen = Menu();
		Admob.Interstitial = new InterstitialAd("not loaded");
		Input.Release(KeyCode.Escape);
		Engine.Step(0.05f);
		Assert.Equal(0, Shown(screen));
		Assert.True(Application.quitRequested);
	}
}
