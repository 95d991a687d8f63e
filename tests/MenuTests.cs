/*
 * Drives the main menu and the level panel from a fresh start: muting, mode and scene loading,
 * store links, unlocked buttons, level selection, sliding between worlds, and the RenameD helper.
 * The helpers find the menu by name and activate the level panel before using it. They select a
 * level by pointing the event system at the button named by its number.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	static MainMenu Menu () {
		return GameObject.Find("MainMenu").GetComponent<MainMenu>();
	}

	static LevelSelection Selection () {
		Scenes.LevelPanel.SetActive(true);
		return Scenes.LevelPanel.GetComponent<LevelSelection>();
	}

	static void Select (int level) {
		LevelSelection selection = Selection();
		EventSystem.current.currentSelectedGameObject = Button(level);
		selection.SelectLevel();
	}

	static GameObject Button (int level) {
		return GameObject.Find(level.ToString());
	}

	[Fact]
	public void MuteToggleSavesPausesAndGreysThePressedButtonThenUndoesIt () {
		Game.Start();
		// A fresh start stores mute as the string false.
		Assert.Equal("false", PlayerPrefs.GetString("mute"));
		Image sound = new GameObject("Sound").AddComponent<Image>();
		EventSystem.current.currentSelectedGameObject = sound.gameObject;
		Menu().muteToggle();
		Assert.Equal("true", PlayerPrefs.GetString("mute"));
		Assert.True(AudioListener.pause);
		// The pressed button, which is the event system's selection, is greyed while muted and
		// turned white again on unmute.
		Assert.Equal(Color.gray, sound.color);
		// Pause is cleared by hand and the menu reloaded. One frame later, the saved mute must
		// pause audio again.
		AudioListener.pause = false;
		Application.LoadLevel(0);
		Game.Run(0.05f);
		Assert.True(AudioListener.pause);
		Menu().muteToggle();
		Assert.Equal("false", PlayerPrefs.GetString("mute"));
		Assert.False(AudioListener.pause);
		Assert.Equal(Color.white, sound.color);
	}

	[Fact]
	public void ChangeModeSetsTheModePlayedAndScenesLoadByNumberAndName () {
		Game.Start();
		Menu().ChangeMode(1);
		Menu().LoadEndless(1);
		Game.Run(0.05f);
		// Mode 1 gives the Challenge mode.
		Assert.Equal(GameManager.Modes.Challenge, GameObject.Find("GameManager").GetComponent<GameManager>().CurrentMode);
		LevelLoader loader = new GameObject("Loader").AddComponent<LevelLoader>();
		loader.LoadLevel(2);
		Assert.Equal("DesertLevel", Application.loadedLevelName);
		loader.LoadLevel("CityLevel");
		// CityLevel is scene index 4, and scene 2 is DesertLevel.
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void RateUsAndMoreGamesOpenTheirStoreAddresses () {
		Game.Start();
		Menu().RateUs();
		Assert.Equal("market://details?id=com.example.crossinggame", Application.openedURL);
		Menu().MoreGames();
		Assert.Equal("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", Application.openedURL);
	}

	[Fact]
	public void OnlyLevelOneShowsUnlockedAtFirstAndLevelTwoOnceLevelOneIsWon () {
		Game.Start();
		Selection();
		Assert.Equal("1", Button(1).GetComponentInChildren<Text>().text);
		Assert.Equal("Level", Button(1).GetComponent<Image>().sprite.name);
		// Locked buttons show no number and the Lock sprite, up to button 40.
		Assert.Equal("", Button(2).GetComponentInChildren<Text>().text);
		Assert.Equal("Lock", Button(40).GetComponent<Image>().sprite.name);

		Menu().ChangeMode(1);
		Select(1);
		Game.Run(0.05f);
		GameManager manager = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Winning level 1 and returning to the menu must unlock button 2.
		for(int i = 0; i < 5; i++) manager.CarPassed();
		manager.Menu();
		Selection();
		Assert.Equal("2", Button(2).GetComponentInChildren<Text>().text);
		Assert.Equal("Level", Button(2).GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void SelectingAnUnlockedLevelLoadsItsLocationAndALockedOneNothing () {
		Game.Start();
		Select(2);
		// A locked level loads nothing, so the scene stays at index 0.
		Assert.Equal(0, Application.loadedLevel);
		Select(1);
		Assert.Equal("FarmLevel", Application.loadedLevelName);
		// Saving level10 as 1 unlocks level 11. The menu is reloaded before that level is
		// selected.
		PlayerPrefs.SetInt("level10", 1);
		Application.LoadLevel(0);
		Select(11);
		Assert.Equal(11, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("DesertLevel", Application.loadedLevelName);
	}

	[Fact]
	public void NextAndPrevSlideTheWorldsAndStopAtTheFirstAndTheFourth () {
		Game.Start();
		LevelSelection selection = Selection();
		selection.Next();
		Game.Run(0.05f);
		// One frame after Next, world 1 has moved from 800 to 600.
		Assert.Equal(600f, selection.Worlds[1].position.x);
		for(int i = 0; i < 4; i++){
			selection.Next();
			Game.Run(3f);
		}
		// Five Nexts stop at the fourth world: world 3 at 0, with world 2 one width (800) to its
		// left. Five Prevs return to the first world.
		Assert.Equal(0f, selection.Worlds[3].position.x, 0.01f);
		Assert.Equal(-800f, selection.Worlds[2].position.x, 0.01f);
		for(int i = 0; i < 4; i++){
			selection.Prev();
			Game.Run(3f);
		}
		Assert.Equal(0f, selection.Worlds[0].position.x, 0.01f);
		Assert.Equal(800f, selection.Worlds[1].position.x, 0.01f);
	}

	[Fact]
	public void RenameDNamesTheButtonsOrWritesTheTextsOnceThenDisablesItself () {
		Game.Start();
		GameObject root = new GameObject("Root");
		for(int i = 0; i < 3; i++){
			GameObject child = new GameObject("Child");
			child.transform.SetParent(root.transform);
			child.AddComponent<Button>();
			child.AddComponent<Text>();
		}
		RenameD rename = root.AddComponent<RenameD>();
		rename.Rename = true;
		Game.Run(0.05f);
		// Button mode names the children C1 to C3 in order, and then the component disables
		// itself. Text mode writes the same names into the texts.
		Assert.Equal("C3", root.transform.GetChild(2).gameObject.name);
		Assert.False(rename.enabled);

		rename.Component = RenameD.Components.Text;
		rename.ChangeText = true;
		rename.Rename = true;
		rename.enabled = true;
		Game.Run(0.05f);
		Assert.Equal("C2", root.transform.GetChild(1).GetComponent<Text>().text);
		Assert.False(rename.enabled);
	}
}
