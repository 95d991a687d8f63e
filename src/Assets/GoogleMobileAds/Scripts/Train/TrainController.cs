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
		GameObject[] tmp = Resources.LoadAll<GameObject>("Prefabs/Trains/");
		TrainPrefab = new GameObject[0];
		TrainPrefab = tmp;
	}

	// Update is called once per frame
	void Update () {
	}

	int GetRandom(){
		int tmp = Random.Range(0, TrainSpawnPosition.Length);
		return tmp;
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
	 	int NumRan = LastGenerated;

		indicator[NumRan].SendMessage("StartIndicator");

		GameObject Train = Instantiate(TrainPrefab[Random.Range(0, TrainPrefab.Length)], TrainSpawnPosition[NumRan].position, TrainSpawnPosition[NumRan].rotation) as GameObject;
		TrainInstantiated = true;
	}
}
