/*
 * Builds the level grid from saved unlock flags, slides between world panels with Next and Prev,
 * and loads the scene for a clicked unlocked level from its LevelManager location type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour {
	public Sprite Lock, Level;
	public Transform[] Worlds;
	public Transform HideLeftPosition, HideRightPosition, ShowPosition;
	public Button[] AllLevels;
	int CurrentWorld, OldWorld;
	bool Left, Right;

	public GameManager.Locations CurrentLocation;
	public GameManager.Game[] LevelManager;

	public float Speed = 5f;
	public int[] Levels = new int[40];
	int CurrentLevel = 1;

	string farmLevel = "FarmLevel",
	desertLevel = "DesertLevel",
	bridgeLevel = "BridgeLevel",
	cityLevel = "CityLevel";

	void OnEnable () {

		// On first run every level key is set to 0 and level0 to 1, so only the first button
		// starts unlocked; this loop uses the inspector size of AllLevels, before it is replaced
		// below.
		if(!PlayerPrefs.HasKey("level0")){
			for(int i = 0; i < AllLevels.Length; i++){
				PlayerPrefs.SetInt("level" + i.ToString(), 0);
			}

			PlayerPrefs.SetInt("level0", 1);
		}

		if(!PlayerPrefs.HasKey("currentLevel")){
			PlayerPrefs.SetInt("currentLevel", 1);
		}

		CurrentLevel = PlayerPrefs.GetInt("currentLevel");
		AllLevels = GetComponentsInChildren<Button>();

		// Needs at least Levels.Length child buttons; button i reads key level i and, when
		// unlocked, shows the number i+1.
		for(int i = 0; i < Levels.Length; i++){
			int num = i + 1;
			
			Levels[i] = PlayerPrefs.GetInt("level" + i.ToString());
			
			if(Levels[i] == 1){
				AllLevels[i].gameObject.GetComponentInChildren<Text>().text = num.ToString();
				AllLevels[i].gameObject.GetComponent<Image>().sprite = Level;
			}else{
				AllLevels[i].gameObject.GetComponentInChildren<Text>().text = string.Empty;
				AllLevels[i].gameObject.GetComponent<Image>().sprite = Lock;
			}
		}

	}

	void Update () {
		if(Left){
			// Lerp by a fraction of the remaining distance each frame eases the panels in; the
			// flags stay set, so the panels keep moving toward their targets.
			Worlds[OldWorld].position = Vector3.Lerp(Worlds[OldWorld].position, HideRightPosition.position, Time.deltaTime * Speed);
			Worlds[CurrentWorld].position = Vector3.Lerp(Worlds[CurrentWorld].position, ShowPosition.position, Time.deltaTime * Speed);
			
		}else if(Right){
			Worlds[OldWorld].position = Vector3.Lerp(Worlds[OldWorld].position, HideLeftPosition.position, Time.deltaTime * Speed);
			Worlds[CurrentWorld].position = Vector3.Lerp(Worlds[CurrentWorld].position, ShowPosition.position, Time.deltaTime * Speed);
		}
	
	}

	bool IsUnlock(int n){
		bool unlocked = true;

		// n is one-based: button 3 checks Levels[2], the key level2.
		if(Levels[n-1] == 1){
			unlocked = true;
		}else{
			unlocked = false;
		}

		return unlocked;
	}

	public void SelectLevel(){
		// The clicked button's name must be a plain integer, which is also the LevelManager index.
		int levelnum = int.Parse(EventSystem.current.currentSelectedGameObject.name);

		if(IsUnlock(levelnum)){

			CurrentLevel = levelnum;
			PlayerPrefs.SetInt("currentLevel", CurrentLevel);
			
			//Loading Level
			if(LevelManager[CurrentLevel].LevelType == GameManager.Locations.Farm){
				Application.LoadLevel(farmLevel);
			}else if(LevelManager[CurrentLevel].LevelType == GameManager.Locations.Desert){
				Application.LoadLevel(desertLevel);
			}else if(LevelManager[CurrentLevel].LevelType == GameManager.Locations.Bridge){
				Application.LoadLevel(bridgeLevel);
			}else if(LevelManager[CurrentLevel].LevelType == GameManager.Locations.City){
				Application.LoadLevel(cityLevel);
			}
		}
	}

	public void Next(){
		// CurrentWorld stays between 0 and 3.
		if(CurrentWorld < 3){
			OldWorld = CurrentWorld;
			CurrentWorld++;
			Right = true;
			Left = false;
		}
	}

	public void Prev(){
		if(CurrentWorld > 0){
			OldWorld = CurrentWorld;
			CurrentWorld--;
			Right = false;
			Left = true;
		}
	}
}
