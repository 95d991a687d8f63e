/*
 * Drives a clickable barrier that swings its Rotator about z between ClosingEnd and OpeningEnd;
 * each click flips the direction, and a vehicle inside its trigger blocks clicks until that
 * vehicle has stopped.
 */
using UnityEngine;

public class BarriarControl : MonoBehaviour {
	public enum Status{Opening, Closing, Open, Closed}
	public Status CurrentStatus = Status.Closed;

	public Transform Rotator;
	Vector3 CurrentAngle; 
	public TrafficVehicle LastVehicle;

	public float Speed = 5f;
	public float ClosingEnd = 360f;
	public float OpeningEnd = 270f;
	bool canClick = true;

	// Use this for initialization
	void Start () {
		CurrentStatus = Status.Closed;
		CurrentAngle = Rotator.eulerAngles;
		CurrentAngle.z = ClosingEnd;
	}

	void Update(){
		if(CurrentStatus == Status.Closing){
			// MoveTowards never overshoots, so the exact equality below is reached; at Speed 5 the
			// 90-degree swing from 360 to 270 takes 18 seconds.
			CurrentAngle.z = Mathf.MoveTowards(CurrentAngle.z, ClosingEnd, Time.deltaTime*Speed);
			Rotator.eulerAngles = CurrentAngle;
			if(CurrentAngle.z == ClosingEnd){
				CurrentStatus = Status.Closed;
			}
		}else if(CurrentStatus == Status.Opening){
			CurrentAngle.z = Mathf.MoveTowards(CurrentAngle.z, OpeningEnd, Time.deltaTime*Speed);
			Rotator.eulerAngles = CurrentAngle;
			if(CurrentAngle.z == OpeningEnd){
				CurrentStatus = Status.Open;
			}
		}
	}

	void OnMouseDown(){
		// A click re-enables control once the vehicle that last entered the trigger has come to a
		// stop.
		if(!canClick && LastVehicle.Stop){
			canClick = true;
		}

		if(canClick){
			if(CurrentStatus == Status.Closed || CurrentStatus == Status.Closing){
				CurrentStatus = Status.Opening;
			}else if(CurrentStatus == Status.Open || CurrentStatus == Status.Opening){
				CurrentStatus = Status.Closing;
			}
		}
	}

	void OnTriggerEnter(Collider col){
		canClick = false;
		LastVehicle = col.GetComponent<TrafficVehicle>();
	}

	void OnTriggerExit(Collider col){
		canClick = true;
	}
}
