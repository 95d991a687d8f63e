/*
 * Blinks the first child on for 0.25 seconds every 0.5 seconds after StartIndicator is called, and
 * stops blinking and hides it when any collider enters this object's trigger.
 */
using UnityEngine;
using System.Collections;

public class Indicator : MonoBehaviour {

	int currentIndi;

	void Indicate () {
		transform.GetChild(0).gameObject.SetActive(true);

		StartCoroutine(DisableIndicator());
	}

	IEnumerator DisableIndicator(){
		yield return new WaitForSeconds(0.25f);

		transform.GetChild(0).gameObject.SetActive(false);

	}

	void OnTriggerEnter(Collider tr){
		transform.GetChild(0).gameObject.SetActive(false);
		CancelInvoke();
	}

	public void StartIndicator(){
		print("started");
		InvokeRepeating("Indicate", 0f, 0.5f);
	}
   	
	void Update () {
	
	}
}
