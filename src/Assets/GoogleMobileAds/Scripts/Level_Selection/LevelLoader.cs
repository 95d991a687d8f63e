/*
 * Loads a scene by build index or by name, for UI buttons.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {
	
	public void LoadLevel(int number){
		Application.LoadLevel(number);
	}
	
	public void LoadLevel(string name){
		Application.LoadLevel(name);
	}
}
