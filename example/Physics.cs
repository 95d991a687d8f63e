// The host's part each frame: the trigger messages that Unity's physics would send, for the game's few shapes.
using System.Collections.Generic;
using UnityEngine;
using Pair = (UnityEngine.GameObject, UnityEngine.GameObject);

public static class Physics {
	static HashSet<Pair> touching = new HashSet<Pair>();

	// One frame: the engine's step, then the triggers that begin or end.
	public static void Frame (float seconds) {
		Engine.Step(seconds);
		HashSet<Pair> now = new HashSet<Pair>();
		TrafficVehicle[] vehicles = Object.FindObjectsOfType<TrafficVehicle>();
		TrainSpeed[] trains = Object.FindObjectsOfType<TrainSpeed>();
		BarriarControl[] barriers = Object.FindObjectsOfType<BarriarControl>();
		foreach(TrafficVehicle vehicle in vehicles){
			GameObject v = vehicle.gameObject;
			float s = Distance(vehicle.transform);
			foreach(BarriarControl barrier in barriers){
				if(barrier.CurrentStatus != BarriarControl.Status.Open && s > 8f && s <= 12f){
					now.Add((v, barrier.Rotator.FindChild("Shaft").gameObject));
				}
				if(s >= 4f && s <= 13f){
					now.Add((v, barrier.gameObject));
				}
			}
			if(s <= -8f){
				now.Add((v, GameObject.Find("Pass")));
			}
			foreach(TrafficVehicle ahead in vehicles){
				float gap = s - Distance(ahead.transform);
				if(ahead.transform.eulerAngles.y == vehicle.transform.eulerAngles.y && gap > 0f && gap < 6f){
					now.Add((v, ahead.transform.FindChild("BackTrigger").gameObject));
				}
			}
			foreach(TrainSpeed train in trains){
				if(OnTrain(train, vehicle.transform)){
					now.Add((v, train.gameObject));
				}
			}
		}
		foreach(Indicator indicator in Object.FindObjectsOfType<Indicator>()){
			foreach(TrainSpeed train in trains){
				if(OnTrain(train, indicator.transform)){
					now.Add((train.gameObject, indicator.gameObject));
				}
			}
		}
		foreach(Pair pair in now){
			if(!touching.Contains(pair)) Send("OnTriggerEnter", pair);
		}
		foreach(Pair pair in touching){
			if(!now.Contains(pair)) Send("OnTriggerExit", pair);
		}
		touching = now;
	}

	// How far a vehicle is before the crossing's middle along its lane; below 0 once past it.
	public static float Distance (Transform vehicle) {
		return (Scenes.Crossing - vehicle.position.z) * Heading(vehicle);
	}

	// -1 on the lane or track turned 180, else 1.
	public static float Heading (Transform t) {
		return t.eulerAngles.y > 100f ? -1f : 1f;
	}

	// A train is 20 long and its track 3 wide.
	static bool OnTrain (TrainSpeed train, Transform other) {
		Vector3 d = other.position - train.transform.position;
		return d.x > -10f && d.x < 10f && d.z > -1.5f && d.z < 1.5f;
	}

	static void Send (string message, (GameObject a, GameObject b) pair) {
		if(pair.a.activeInHierarchy && pair.b.activeInHierarchy){
			pair.a.SendMessage(message, pair.b.GetComponent<Collider>());
			pair.b.SendMessage(message, pair.a.GetComponent<Collider>());
		}
	}
}
