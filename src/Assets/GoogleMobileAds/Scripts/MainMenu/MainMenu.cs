/*
 * Sets up the main menu: restores the saved mute state, starts banner and interstitial ads, and
 * handles back-key exit, mode choice, store links and the mute button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MainMenu : MonoBehaviour {
public bool mute;
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("mute")){
			PlayerPrefs.SetString("mute", "false");
		}


		// Mute is stored as the string true or false, so bool.Parse reads it back.
		mute = bool.Parse(PlayerPrefs.GetString("mute"));
		AudioListener.pause = mute;

		// Ads start only within ten seconds of app launch, so returning to the menu later does not
		// start them again.
		if(Time.realtimeSinceStartup < 10f){
			NewAdmob.Admob.BannerStart("YOUR_BANNER_AD_UNIT_ID");
			NewAdmob.Admob.InterstitialStart("YOUR_INTERSTITIAL_AD_UNIT_ID");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(NewAdmob.Admob.Interstitial.IsLoaded()){
				NewAdmob.Admob.ShowExitInterstitial();
			}else{
				Application.Quit();
			}
		}
	}

	public void ChangeMode(int mode){
		PlayerPrefs.SetInt("mode", mode);
	}

	public void LoadEndless(int i){
		Application.LoadLevel(i);
	}

	public void RateUs(){
		Application.OpenURL("market://details?id=com.example.crossinggame");//Rate us URL
	}
	
	public void MoreGames(){
	Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");//More Games URL
	}
	
	public void muteToggle(){	
		if(mute){
				mute = false;
				PlayerPrefs.SetString("mute", "false");
				AudioListener.pause = false;
				// Recolors the button that was clicked: white when sound is on, gray when muted.
				EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color = Color.white;
		
			}else{
				mute = true;
				PlayerPrefs.SetString("mute", "true");
				AudioListener.pause = true;
				EventSystem.current.currentSelectedGameObject.GetComponent<Image>().color = Color.gray;
			}
		}
}
