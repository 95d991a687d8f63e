/*
 * Moves a spawned vehicle forward, easing its speed toward 5 or 0 by Stop, spins its wheels with
 * it, and destroys it past the end of its lane. Barrier and rear triggers set Stop, the Pass
 * trigger scores it once, and touching a train loses the round.
 */
using UnityEngine;

public class TrafficVehicle : MonoBehaviour {
	public Transform[] Wheels;
	public float Speed = 5f;
	public float BrakeSpeed = 2.5f;
	public bool Stop;
	TrafficController trafficController;

	bool IsCounted, firstLine;

	GameManager gameManager;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	public void SetInformation(GameObject go) {
		trafficController = go.GetComponent<TrafficController>();

		// Yaw above 100 degrees marks the opposite lane, which exits at z below -20 instead of
		// above 90.
		if(transform.eulerAngles.y > 100f){
			firstLine = false;
		}else{
			firstLine = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!Stop){
			Speed = Mathf.Lerp(Speed, 5f, Time.deltaTime * BrakeSpeed);
		}else{
			// With BrakeSpeed 2.5 and a 0.02-second frame, t is 0.05, so speed drops from 5 to
			// 4.75 in that frame.
			Speed = Mathf.Lerp(Speed, 0f, Time.deltaTime * BrakeSpeed);
		}

		transform.Translate (Vector3.forward * Speed * Time.deltaTime);

		for(int i = 0; i < Wheels.Length; i++){
			Wheels[i].Rotate(Vector3.forward *  Speed * 100f * Time.deltaTime);
		}

		if(transform.position.z > 90f && firstLine){
			Stop = true;
			this.enabled = false;
			// Leaving the list frees a slot under TrafficController's four-vehicle cap.
			trafficController.CurrentList.Remove(gameObject);

			Destroy(gameObject);
		}else if(transform.position.z < -20f && !firstLine){
			Stop = true;
			this.enabled = false;
			trafficController.CurrentList.Remove(gameObject);
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "Shaft" || col.gameObject.name == "BackTrigger"){
			Stop = true;
		}

		if(col.gameObject.name == "Pass" && !IsCounted){
			IsCounted = true;
			gameManager.CarPassed();
		}

		if(col.gameObject.tag == "Train" && !gameManager.isGameOver()){
			gameManager.Lose();
		}

		if(col.gameObject.tag == "BackDis"){
			transform.FindChild("BackTrigger").gameObject.SetActive(false);
		}

	}

	void OnTriggerExit(Collider col){
		if(col.gameObject.name == "Shaft" || col.gameObject.name == "BackTrigger"){
			Stop = false;
		}
	}

}
