/*
 * Moves a train along its local left, picks its exit bound from its yaw at Start, destroys it once
 * past x 60 or -80, and deactivates indicator objects tagged Indi that it touches.
 */
using UnityEngine;

public class TrainSpeed : MonoBehaviour {
	public float Speed = 5f;
	bool firstLine;
	GameManager gameManager;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

		if(transform.eulerAngles.y > 100f){
			firstLine = false;
		}else{
			firstLine = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.left * Speed * Time.deltaTime);

		if(transform.position.x > 60f && !firstLine){
			this.enabled = false;
			Destroy(gameObject);
		}else if(transform.position.x < -80f && firstLine){
			this.enabled = false;
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider tr){
		if(tr.gameObject.tag == "Indi"){
			tr.gameObject.SetActive(false);
		}
	}

}
