using UnityEngine;

public class setFace : MonoBehaviour {

	// Use this for initialization
	void Start () {
		FingerObstacles collection = GameObject.Find("GameManager").GetComponent<FingerObstacles>();
		// Picks a random face once at Start; an empty facesList makes the indexer throw, and
		// GameManager must already exist.
		GetComponent<SpriteRenderer>().sprite = collection.facesList[Random.Range(0, collection.facesList.Count)] ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
