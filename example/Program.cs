// The start: a simple player plays level 1 from the main menu, printing the screen.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program {
	/// <summary>
	/// Each step is 0.05 s of game time, so 20 frames make a second.
	/// </summary>
	const float Frame = 0.05f;

	public static void Main () {
		Scenes.Start();
		Physics.Frame(Frame);
		GameObject.Find("MainMenu").GetComponent<MainMenu>().ChangeMode(1);
		Scenes.LevelPanel.SetActive(true);
		EventSystem.current.currentSelectedGameObject = GameObject.Find("1");
		Scenes.LevelPanel.GetComponent<LevelSelection>().SelectLevel();
		Console.WriteLine("Menu: Challenge, level 1, scene: " + Application.loadedLevelName);

		GameManager manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		BarriarControl barrier = GameObject.Find("Barrier").GetComponent<BarriarControl>();
		// The cap of 4000 frames is 200 s of game time. The loop also ends once the manager
		// reports game over.
		for(int frame = 0; !manager.isGameOver() && frame < 4000; frame++){
			Play(barrier);
			Physics.Frame(Frame);
			// Every 20th frame, so the status line prints once per second of game time.
			if(frame % 20 == 0){
				Console.WriteLine("TIME " + manager.timeTextS.text + "  " + manager.vehiclesText.text + "  " + manager.levelText.text);
			}
		}
		Console.WriteLine(manager.CompleteObject.activeSelf ? "LEVEL COMPLETE: " + manager.vehiclesText.text : "LEVEL FAILED");

		manager.NextLevel();
		Console.WriteLine("Next level " + PlayerPrefs.GetInt("currentLevel") + ", scene: " + Application.loadedLevelName);
	}

	// The simple player: the barrier is kept open, but closed while a train is coming or on the crossing.
	public static void Play (BarriarControl barrier) {
		bool coming = false;
		foreach(TrainSpeed train in UnityEngine.Object.FindObjectsOfType<TrainSpeed>()){
			// Position along x, signed by the track's heading. A train heading 1 at x = -30 gives
			// -30, not coming. At x = 5 it gives 5, coming. Turned 180 at x = 5, it gives -5, also
			// coming.
			coming |= train.transform.position.x * Physics.Heading(train.transform) > -12f;
		}
		bool open = barrier.CurrentStatus == BarriarControl.Status.Open || barrier.CurrentStatus == BarriarControl.Status.Opening;
		// Tap only on a mismatch: open while a train comes, or closed while none does. Opening
		// counts as open and Closing as closed, so a barrier already moving the right way is not
		// tapped again.
		if(open == coming){
			barrier.gameObject.SendMessage("OnMouseDown");
		}
	}
}
