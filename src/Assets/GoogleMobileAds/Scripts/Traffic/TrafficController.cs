/*
 * Spawns traffic from prefabs loaded out of Resources at Start, never the same prefab twice in a
 * row, at a random spawn point, and keeps at most four live vehicles in CurrentList, which each
 * vehicle leaves when it is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficController : MonoBehaviour {
	public GameObject[] Traffics;
	public Transform[] SpawnPosition;

	public List<GameObject> CurrentList = new List<GameObject>();

	public int LastGenerated = 0;

	// Use this for initialization
	void Start () {
		Traffics = Resources.LoadAll<GameObject>("Prefabs/Traffic/");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	int GetRandom(){
		return Random.Range(0, Traffics.Length);
	}

	public void Generate(){
		int numRan = GetRandom();

		// Re-rolls by recursion until the index differs from the last one.
		if(numRan == LastGenerated){
			Generate();
		}else{
			LastGenerated = numRan;
			SpawnVehicle(numRan);
		}
	}
	
	public void SpawnVehicle(int number){

		//Public list MAX 4
		if(CurrentList.Count < 4){
			int numRan = Random.Range(0, SpawnPosition.Length);
			GameObject vehicle = Instantiate(Traffics[number], SpawnPosition[numRan].position, SpawnPosition[numRan].rotation) as GameObject;
				vehicle.SendMessage("SetInformation", gameObject);
			CurrentList.Add(vehicle);
		}
	}
}
