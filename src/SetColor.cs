using UnityEngine;

public class SetColor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// Needs an active object named GameManager carrying FingerObstacles when Start runs, or
		// this line throws.
		FingerObstacles collection = GameObject.Find("GameManager").GetComponent<FingerObstacles>();
		// Random.Range with int bounds excludes the max, so the index stays within colorsList; an
		// empty list makes the indexer throw.
		GetComponent<SpriteRenderer>().color = collection.colorsList[Random.Range(0, collection.colorsList.Count)] ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
