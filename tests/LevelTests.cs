/*
 * Plays level scenes through the Game helpers, with frames of 0.05 s in which Physics sends the
 * trigger messages the game reacts to. It checks the challenge win and time-out, the endless count
 * and best, traffic and its counting, trains and their indicators, barrier taps, pause and scene
 * changes, and the example's full run.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void ChallengeWinShowsTheHudCompletesUnlocksTheNextLevelAndShowsOneInterstitial () {
		GameManager manager = Game.Level(1, 1);
		// Twenty frames are one second of play, after which the timer is expected to read 60.
		Game.Run(1f);
		Assert.Equal("60", manager.timeTextS.text);
		Assert.Equal("LEVEL : 1", manager.levelText.text);
		Assert.Equal("VEHICLES:0/5", manager.vehiclesText.text);

		// Five passes meet the 5 in VEHICLES:0/5, so the level completes, level1 is saved as 1 and
		// one interstitial is shown.
		for(int i = 0; i < 5; i++) manager.CarPassed();
		Assert.Equal("VEHICLES:5/5", manager.vehiclesText.text);
		Assert.True(manager.CompleteObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
		Assert.Equal(1, Game.Interstitials());
	}

	[Fact]
	public void TimeOutShowsTheFailedPanelAndOneInterstitialOnce () {
		GameManager manager = Game.Level(1, 1);
		// 1260 frames make 63 s, past the 60 the timer showed after one second, so the level must
		// fail with exactly one interstitial.
		Game.Run(63f);
		Assert.True(manager.FailedObject.activeSelf);
		Assert.False(manager.CompleteObject.activeSelf);
		Assert.Equal(1, Game.Interstitials());
	}

	[Fact]
	public void EndlessCountsUpAndKeepsTheBestCount () {
		GameManager manager = Game.Level(0, 1);
		PlayerPrefs.SetInt("BestCarPassed", 2);
		Game.Run(2f);
		Assert.Equal("02", manager.timeTextS.text);
		Assert.Equal("BEST : 2", manager.levelText.text);

		for(int i = 0; i < 3; i++) manager.CarPassed();
		Assert.Equal("VEHICLES : 3", manager.vehiclesText.text);
		Assert.Equal("BEST : 3", manager.levelText.text);
		Assert.Equal(3, PlayerPrefs.GetInt("BestCarPassed"));
	}

	[Fact]
	public void TrafficSpawnsStopsAtTheClosedShaftDrivesOnIsCountedOnceAndIsRemoved () {
		GameManager manager = Game.Level(1, 1);
		TrafficController traffic = manager.trafficController;
		// No vehicle by 0.9 s, and exactly one by 1.1 s.
		Game.Run(0.9f);
		Assert.Empty(traffic.CurrentList);
		Game.Run(0.2f);
		GameObject first = Assert.Single(traffic.CurrentList);

		Game.Run(9f);
		// The first vehicle is expected to stop where Physics places the closed barrier's Shaft
		// trigger: a distance above 8 and at most 12.
		Assert.True(first.GetComponent<TrafficVehicle>().Stop);
		Assert.InRange(Physics.Distance(first.transform), 8f, 12f);
		// Neighbouring spawns must differ in name, so no prefab comes twice in a row.
		Assert.NotEqual(traffic.CurrentList[0].name, traffic.CurrentList[1].name);
		Assert.NotEqual(traffic.CurrentList[1].name, traffic.CurrentList[2].name);
		Collider pass = GameObject.Find("Pass").GetComponent<Collider>();
		first.SendMessage("OnTriggerEnter", pass);
		// Entering Pass twice still counts the vehicle only once.
		first.SendMessage("OnTriggerEnter", pass);
		Assert.Equal("VEHICLES:1/5", manager.vehiclesText.text);

		BarriarControl player = GameObject.Find("Barrier").GetComponent<BarriarControl>();
		Game.Run(1f, player);
		Assert.False(first.GetComponent<TrafficVehicle>().Stop);
		Game.Run(7f, player);
		Assert.Equal(4, traffic.CurrentList.Count);
		Game.Run(20f, player);
		Assert.DoesNotContain(first, traffic.CurrentList);
		// Destroy flags the object, so activeInHierarchy turns false.
		Assert.False(first.activeInHierarchy);
	}

	[Fact]
	public void TrainsComeOnAnotherTrackBlinkTheirIndicatorAndEndTheGameOnAVehicle () {
		GameManager manager = Game.Level(1, 1);
		TrainController trains = manager.trainController;
		Game.Run(2.1f);
		TrainSpeed train = Assert.Single(Object.FindObjectsOfType<TrainSpeed>());
		Assert.Equal(trains.TrainSpawnPosition[1].position.z, train.transform.position.z);

		GameObject light = trains.indicator[1].transform.GetChild(0).gameObject;
		Assert.True(light.activeSelf);
		// The indicator light is expected to switch every 0.3 s while its train runs, and to be
		// off once the train is gone.
		Game.Run(0.3f);
		Assert.False(light.activeSelf);
		Game.Run(0.3f);
		Assert.True(light.activeSelf);
		Game.Run(11.5f);
		Assert.False(light.activeSelf);
		Assert.False(train.gameObject.activeInHierarchy);

		Game.Run(8f);
		train = Assert.Single(Object.FindObjectsOfType<TrainSpeed>());
		Assert.Equal(trains.TrainSpawnPosition[0].position.z, train.transform.position.z);
		// A stopped vehicle at x = 2 on the second train's z. OnTrain matches once the train's x
		// is within 10 of it, and that must fail the level.
		TrafficVehicle vehicle = Game.Vehicle(2f, train.transform.position.z);
		vehicle.Stop = true;
		vehicle.Speed = 0f;
		Game.Run(8f);
		Assert.True(manager.FailedObject.activeSelf);
	}

	[Fact]
	public void BarrierTapOpensAndClosesButNotWhileAMovingVehicleIsInside () {
		Game.Level(1, 1);
		BarriarControl barrier = GameObject.Find("Barrier").GetComponent<BarriarControl>();
		Game.Run(0.05f);
		barrier.gameObject.SendMessage("OnMouseDown");
		Game.Run(1f);
		Assert.Equal(BarriarControl.Status.Open, barrier.CurrentStatus);
		Assert.Equal(270f, barrier.Rotator.eulerAngles.z);
		barrier.gameObject.SendMessage("OnMouseDown");
		Game.Run(1f);
		Assert.Equal(BarriarControl.Status.Closed, barrier.CurrentStatus);
		Assert.Equal(360f, barrier.Rotator.eulerAngles.z);

		TrafficVehicle vehicle = Game.Vehicle(-2f, 20f);
		// A moving vehicle inside the barrier blocks the tap. Once the vehicle is stopped, the tap
		// starts opening.
		barrier.gameObject.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
		barrier.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(BarriarControl.Status.Closed, barrier.CurrentStatus);
		vehicle.Stop = true;
		barrier.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(BarriarControl.Status.Opening, barrier.CurrentStatus);
	}

	[Fact]
	public void PauseResumeRestartNextLevelAndMenu () {
		GameManager manager = Game.Level(1, 10);
		Game.Run(1f);
		manager.Pause();
		Game.Run(3f);
		// Level 10 shows 69 after one second and holds 69 through three paused seconds. Two
		// seconds after resuming it shows 67.
		Assert.Equal("69", manager.timeTextS.text);
		Assert.True(manager.PauseObject.activeSelf);
		manager.Resume();
		Game.Run(2f);
		Assert.Equal("67", manager.timeTextS.text);
		Assert.False(manager.PauseObject.activeSelf);

		manager.NextLevel();
		Assert.Equal(11, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("DesertLevel", Application.loadedLevelName);
		manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		manager.Pause();
		manager.Restart();
		Assert.Equal("DesertLevel", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		// Restart reloads the scene, so a new GameManager replaces this one. Menu then loads scene
		// 0.
		Assert.NotSame(manager, GameObject.Find("GameManager").GetComponent<GameManager>());
		manager.Menu();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheStartPlaysLevelOneToItsEndAndLoadsTheNextLevel () {
		Game.Start();
		Program.Main();
		string[] lines = Game.Screen.ToString().Trim().Split('\n');
		// These are the last two lines Main prints: the result of level 1 and the scene for level
		// 2.
		Assert.StartsWith("LEVEL COMPLETE", lines[lines.Length - 2]);
		Assert.Equal("Next level 2, scene: FarmLevel", lines[lines.Length - 1]);
	}
}
