/*
 * Runs one round in Challenge or Endless mode, chosen from saved preferences: it spawns traffic
 * every four seconds, schedules trains through TrainController, counts vehicles reported by
 * CarPassed, and ends the round with Win or Lose, each showing a panel and an interstitial ad.
 * Challenge rounds count LevelTime down and need TotalVehicles passes before it reaches 0.5
 * seconds; Endless rounds count time up and keep a best score. Pause and Resume work through
 * Time.timeScale, which Restart and Menu set back to 1 before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public enum Locations{Farm, Desert, Bridge, City}
	public Locations CurrentLocation;

	public enum Modes{Endless, Challenge}
	public Modes CurrentMode;

	public GameObject FailedObject, CompleteObject, PauseObject;
	public TrainController trainController;
	public TrafficController trafficController;

	[System.Serializable]
	public class Game{
		public int CurrentLevel;
		public int TotalVehicles;
		public float LevelTime;
		public Locations LevelType;
	}
	 /// <summary>
	 /// Index into LevelManager, read from the saved currentLevel; Start numbers slots from 1 and
	 /// leaves slot 0 as set in the inspector.
	 /// </summary>
	 int CurrentLevel = 1;
	public Game[] LevelManager;
	public Text timeTextS, levelText, vehiclesText;

	bool isStart, isPause, GameOver;
	float lastTrainTime;
	bool TrainGenerated;
	int passedCars;
	float endlessTime;

	string farmLevel = "FarmLevel",
				desertLevel = "DesertLevel",
					bridgeLevel = "BridgeLevel",
						cityLevel = "CityLevel";
	
	// Use this for initialization
	void Start () {
		// A missing mode key reads as 0, which selects Endless; only 1 selects Challenge.
		int modeNum = PlayerPrefs.GetInt("mode");
		CurrentLevel = PlayerPrefs.GetInt("currentLevel");

		if(modeNum == 1){
			CurrentMode = Modes.Challenge;
		}else{
			CurrentMode = Modes.Endless;
		}

		if(CurrentMode == Modes.Challenge){

			for(int i = 1; i < LevelManager.Length; i++){
				LevelManager[i].CurrentLevel = i;
			}

			// Random.Range with ints excludes the upper bound, so the first train comes 1 or 2
			// seconds in, e.g. at 59 or 58 remaining with LevelTime 60.
			lastTrainTime = LevelManager[CurrentLevel].LevelTime - Random.Range(1, 3);
			vehiclesText.text = "VEHICLES:" + passedCars + "/" + LevelManager[CurrentLevel].TotalVehicles;
			levelText.text = "LEVEL : " + LevelManager[CurrentLevel].CurrentLevel;
		}else{
			levelText.text = "BEST : " + PlayerPrefs.GetInt("BestCarPassed").ToString();
			vehiclesText.text = "VEHICLES : " + passedCars.ToString();
			// lastTrainTime starts at 0, so the first Endless train comes at 7 to 10 seconds of
			// elapsed time.
			lastTrainTime += Random.Range(7, 11);
		}
	
		isStart = true;
		InvokeRepeating("SpawnVehicle", 1f, 4f);
	}

	public void CarPassed(){
		passedCars++;

		if(CurrentMode == Modes.Challenge){
			vehiclesText.text = "VEHICLES:" + passedCars + "/" + LevelManager[CurrentLevel].TotalVehicles;
			if(passedCars >= LevelManager[CurrentLevel].TotalVehicles && !GameOver){
				Win();

				// Unlocks the next button on the selection screen: LevelSelection shows key level
				// n on the button labelled n+1, so finishing level 3 unlocks button 4.
				PlayerPrefs.SetInt("level" + CurrentLevel.ToString(), 1);

				
			}
		}else{
			if(passedCars >= PlayerPrefs.GetInt("BestCarPassed")){
				PlayerPrefs.SetInt("BestCarPassed", passedCars);
			}
			
			vehiclesText.text = "VEHICLES : " + passedCars;
			levelText.text = "BEST : " + PlayerPrefs.GetInt("BestCarPassed");
		}

	}

	public bool isGameOver(){
		return GameOver;
	}

	public void Win(){
		GameOver = true;
		isStart = false;
		CompleteObject.SetActive(true);
		NewAdmob.Admob.ShowInterstitial();
	}

	public void Lose(){
		GameOver = true;
		isStart = false;
		FailedObject.SetActive(true);
		NewAdmob.Admob.ShowInterstitial();
	}

	public void Restart(){
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Menu(){
		Time.timeScale = 1f;
		Application.LoadLevel(0);
	}

	public void Pause(){
		Time.timeScale = 0f;
		PauseObject.SetActive(true);
	}

	public void Resume(){
		Time.timeScale = 1f;
		PauseObject.SetActive(false);
	}

	public void NextLevel(){
		if(CurrentLevel < 40){
			CurrentLevel++;
		}
		PlayerPrefs.SetInt("currentLevel", CurrentLevel);

		if(CurrentMode == Modes.Challenge){
			if(LevelManager[CurrentLevel].LevelType == Locations.Farm){
				Application.LoadLevel(farmLevel);
			}else if(LevelManager[CurrentLevel].LevelType == Locations.Desert){
				Application.LoadLevel(desertLevel);
			}else if(LevelManager[CurrentLevel].LevelType == Locations.Bridge){
				Application.LoadLevel(bridgeLevel);
			}else if(LevelManager[CurrentLevel].LevelType == Locations.City){
				Application.LoadLevel(cityLevel);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if(CurrentMode == Modes.Challenge){
			// LevelTime in the shared LevelManager entry is counted down in place; the 0.5 floor
			// stops the countdown, and the branch below then calls Lose if too few vehicles
			// passed.
			if(isStart && LevelManager[CurrentLevel].LevelTime > 0.5f){
				LevelManager[CurrentLevel].LevelTime -= Time.deltaTime;
				// Shows whole seconds padded to two digits, e.g. 7.6 becomes 08.
				timeTextS.text = Mathf.RoundToInt(LevelManager[CurrentLevel].LevelTime).ToString().PadLeft(2, '0');

				if(!TrainGenerated && LevelManager[CurrentLevel].LevelTime <= lastTrainTime){
					TrainGenerated = true;
					trainController.Generate();
					lastTrainTime = LevelManager[CurrentLevel].LevelTime - GetTime();

					TrainGenerated = false;
				}
			}else if(LevelManager[CurrentLevel].LevelTime <= 0.5f && passedCars < LevelManager[CurrentLevel].TotalVehicles && !GameOver){
				Lose();
			}
		}else{
			if(isStart && !TrainGenerated && endlessTime >= lastTrainTime){
				TrainGenerated = true;
				trainController.Generate();
				lastTrainTime += GetTime();
				TrainGenerated = false;
			}

			endlessTime += Time.deltaTime;
			timeTextS.text = Mathf.RoundToInt(endlessTime).ToString().PadLeft(2, '0');
		}
	}

	/// <summary>
	/// Picks the gap between trains from the number of indicators: 2 gives 15-17 seconds, 4 gives
	/// 12-15, 6 gives 7-9, 8 gives 6-8, and any other count gives 0.
	/// </summary>
	public float GetTime(){
		 float num = 0f;

		if(trainController.indicator.Length == 2){
			num = Random.Range(15,18); 
		}else if(trainController.indicator.Length == 4){
			num = Random.Range(12,16); 
		}else if(trainController.indicator.Length == 6){
			num = Random.Range(7,10);
		}else if(trainController.indicator.Length == 8){
			num = Random.Range(6,9);
		}

		return num;
	}

	public float GetTimeEndless(){
		 float num = 0f;
		
		if(trainController.indicator.Length == 2){
			num = Random.Range(6,9); 
		}else if(trainController.indicator.Length == 4){
			num = Random.Range(7,10); 
		}else if(trainController.indicator.Length == 6){
			num = Random.Range(12,16);
		}else if(trainController.indicator.Length == 8){
			num = Random.Range(15,18);
		}
		
		return num;
	}

	void SpawnVehicle(){
		trafficController.Generate();
	}
}
