/*
 * Starts each train on a random track: Generate re-rolls by recursion until the pick differs from
 * the last track and, with more than two indicators, from the one before and from any indicator at
 * the last one's z; InitTrain then blinks that track's indicator and spawns a random train prefab
 * at the matching spawn point.
 */
using UnityEngine;

public class TrainController : MonoBehaviour {

	public GameObject[] indicator;
	public GameObject[] TrainPrefab;
	public Transform[] TrainSpawnPosition;
	public float TrainSpeed = 5;
	
	bool TrainInstantiated;
	bool Started;

	int LastGenerated;
	int oldGenerated;

	// Use this for initialization
	
	void Start () {
		TrainPrefab = Resources.LoadAll<GameObject>("Prefabs/Trains/");
	}

	// Update is called once per frame
	void Update () {
	}

	int GetRandom(){
		return Random.Range(0, TrainSpawnPosition.Length);
	}

	public void Generate(){
	 int numRan = GetRandom();

		if(indicator[numRan].transform.position.z == indicator[LastGenerated].transform.position.z && indicator.Length > 2){
			Generate();
		}else if(numRan == LastGenerated){
			Generate();
		}else if(numRan == oldGenerated && indicator.Length > 2){
			Generate();
		}else{

			if(Started){
				oldGenerated = LastGenerated;
			}else{
				Started = true;
			}

			LastGenerated = numRan;
			InitTrain();
		}
	}
	
	public void InitTrain(){
		indicator[LastGenerated].SendMessage("StartIndicator");

		Instantiate(TrainPrefab[Random.Range(0, TrainPrefab.Length)], TrainSpawnPosition[LastGenerated].position, TrainSpawnPosition[LastGenerated].rotation);
		TrainInstantiated = true;
	}
}
