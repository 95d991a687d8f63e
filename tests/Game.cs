using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game {
	public static StringWriter Screen;

	// A fresh start at the main menu, its Start run (the ads start), with the screen's lines caught.
	public static void Start () {
		// Seeded so each test sees the same random draws.
		UnityEngine.Random.InitState(1);
		Scenes.Start();
		Screen = new StringWriter();
		// Caught before the first frame, which starts the ads.
		Console.SetOut(Screen);
		Physics.Frame(0.05f);
	}

	// A level scene in that mode (1 Challenge, else Endless), from the menu.
	public static GameManager Level (int mode, int level) {
		Start();
		PlayerPrefs.SetInt("mode", mode);
		PlayerPrefs.SetInt("currentLevel", level);
		Application.LoadLevel("FarmLevel");
		return GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	// Frames of 0.05 s; with a barrier, the example's simple player taps it.
	public static void Run (float seconds, BarriarControl player = null) {
		// Starting at half a frame keeps float error from adding or dropping a frame: 1 s gives 20
		// frames.
		for(float t = 0.025f; t < seconds; t += 0.05f){
			if(player != null) Program.Play(player);
			Physics.Frame(0.05f);
		}
	}

	public static int Interstitials () {
		// n occurrences split the text into n + 1 pieces.
		return Screen.ToString().Split("[ad] interstitial").Length - 1;
	}

	public static TrafficVehicle Vehicle (float x, float z) {
		GameObject prefab = Resources.LoadAll<GameObject>("Prefabs/Traffic/")[0];
		return ((GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0f, z), new Quaternion())).GetComponent<TrafficVehicle>();
	}
}
