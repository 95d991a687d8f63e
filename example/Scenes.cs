// The host's part: the scenes that Unity would load from the game's scene files, built in code.
// The road runs along z, the tracks along x; art is left out.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Middle of the crossing along z, used by Physics.Distance: Lane0 at z -15 with heading 1
	/// gives (35 - -15) = 50, and Lane1 at z 85 turned 180 gives (35 - 85) * -1 = 50, so both lanes
	/// spawn 50 before it.
	/// </summary>
	public const float Crossing = 35f;
	public static GameObject LevelPanel;

	// A fresh start at the main menu, with the prefabs filed.
	public static void Start () {
		Engine.Reset();
		Application.scenes = new string[]{"MainMenu", "FarmLevel", "DesertLevel", "BridgeLevel", "CityLevel"};
		// Set before the LoadLevel call below, so that Build runs for the first scene and for each
		// one loaded after it.
		Application.onLoad = Build;
		Resources.Add("Prefabs/Traffic/", Vehicle("Car"));
		Resources.Add("Prefabs/Traffic/", Vehicle("Bus"));
		GameObject train = Make("Train", null, 0f, 0f);
		train.tag = "Train";
		train.AddComponent<TrainSpeed>().Speed = 20f;
		Resources.Add("Prefabs/Trains/", train);
		Application.LoadLevel(0);
	}

	static void Build () {
		// Index 0 is MainMenu in the scene list; every other index builds the same crossing, and
		// only the table's entry varies.
		if(Application.loadedLevel == 0){
			Menu();
		}else{
			Level();
		}
	}

	static void Menu () {
		new GameObject("MainMenu").AddComponent<MainMenu>();
		LevelPanel = Panel("LevelSelection");
		LevelSelection selection = LevelPanel.AddComponent<LevelSelection>();
		selection.Lock = new Sprite{name = "Lock"};
		selection.Level = new Sprite{name = "Level"};
		selection.HideLeftPosition = Make("HideLeft", null, -800f, 0f).transform;
		selection.ShowPosition = Make("Show", null, 0f, 0f).transform;
		selection.HideRightPosition = Make("HideRight", null, 800f, 0f).transform;
		selection.Worlds = new Transform[4];
		for(int w = 0; w < 4; w++){
			// World 0 starts at x 0 and the rest at 800, the HideRight x; world 2, for example,
			// holds buttons named 21 to 30.
			selection.Worlds[w] = Make("World" + w, LevelPanel.transform, w == 0 ? 0f : 800f, 0f).transform;
			for(int n = w * 10 + 1; n <= w * 10 + 10; n++){
				GameObject button = Make(n.ToString(), selection.Worlds[w], 0f, 0f);
				button.AddComponent<Button>();
				button.AddComponent<Image>();
				Make("Text", button.transform, 0f, 0f).AddComponent<Text>();
			}
		}
		// Passing true also collects buttons under inactive objects, so all 40 are gathered.
		selection.AllLevels = LevelPanel.GetComponentsInChildren<Button>(true);
		selection.LevelManager = Table();
	}

	// Index 0 unused; levels 1-10 on the farm, 11-20 in the desert, 21-30 on the bridge, 31-40 in the city.
	static GameManager.Game[] Table () {
		GameManager.Game[] table = new GameManager.Game[41];
		for(int i = 0; i <= 40; i++){
			// Integer division: i 15 gives 6 vehicles, 75 seconds and type 1, and i 10 gives 6
			// vehicles but type (9) / 10 = 0; for the unused index 0, (-1) / 10 truncates to 0.
			table[i] = new GameManager.Game{TotalVehicles = 5 + i / 10, LevelTime = 60f + i, LevelType = (GameManager.Locations)((i - 1) / 10)};
		}
		return table;
	}

	static void Level () {
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.LevelManager = Table();
		manager.timeTextS = new GameObject("Time").AddComponent<Text>();
		manager.levelText = new GameObject("Level").AddComponent<Text>();
		manager.vehiclesText = new GameObject("Vehicles").AddComponent<Text>();
		manager.FailedObject = Panel("Failed");
		manager.CompleteObject = Panel("Complete");
		manager.PauseObject = Panel("Pause");

		manager.trafficController = new GameObject("TrafficController").AddComponent<TrafficController>();
		manager.trafficController.SpawnPosition = new Transform[]{Make("Lane0", null, -2f, -15f).transform, Make("Lane1", null, 2f, 85f, 180f).transform};

		TrainController trains = manager.trainController = new GameObject("TrainController").AddComponent<TrainController>();
		trains.indicator = new GameObject[2];
		trains.TrainSpawnPosition = new Transform[2];
		for(int i = 0; i < 2; i++){
			// Indicators sit at z 32 and 38, so Physics.OnTrain matches the train on track i with
			// indicator i only; track 0 starts at x 150 and track 1, turned 180, at -150.
			float z = Crossing - 3f + 6f * i;
			GameObject indicator = Make("Indicator" + i, null, 0f, z);
			indicator.AddComponent<Indicator>();
			Make("Light", indicator.transform, 0f, z).SetActive(false);
			trains.indicator[i] = indicator;
			trains.TrainSpawnPosition[i] = Make("Track" + i, null, i == 0 ? 150f : -150f, z, 180f * i).transform;
		}

		BarriarControl barrier = Make("Barrier", null, 0f, Crossing).AddComponent<BarriarControl>();
		barrier.Speed = 180f;
		// Physics looks up the Shaft child and the Pass object by these exact names.
		barrier.Rotator = Make("Rotator", barrier.transform, 0f, Crossing).transform;
		Make("Shaft", barrier.Rotator, 0f, Crossing);
		Make("Pass", null, 0f, Crossing);
	}

	static GameObject Vehicle (string name) {
		GameObject vehicle = Make(name, null, 0f, 0f);
		vehicle.AddComponent<TrafficVehicle>().Wheels = new Transform[0];
		// Physics finds this child by name as the trigger that a vehicle behind enters.
		Make("BackTrigger", vehicle.transform, 0f, -3f);
		return vehicle;
	}

	static GameObject Panel (string name) {
		GameObject panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}

	// An object at (x, 0, z), turned about y, with a collider for the triggers.
	static GameObject Make (string name, Transform parent, float x, float z, float turn = 0f) {
		GameObject made = new GameObject(name);
		// The position is set after parenting and is in world space, so children take world
		// coordinates such as Crossing, not offsets.
		made.transform.SetParent(parent);
		made.transform.position = new Vector3(x, 0f, z);
		made.transform.eulerAngles = new Vector3(0f, turn, 0f);
		// Physics.Send passes the other object's Collider, so every made object gets one.
		made.AddComponent<Collider>();
		return made;
	}
}
