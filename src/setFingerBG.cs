using UnityEngine;

public class setFingerBG : MonoBehaviour {

	// Use this for initialization
	void Start () {
		FingerObstacles collection = GameObject.Find("GameManager").GetComponent<FingerObstacles>();
		// Every instance gets the same shared bg sprite; a null bg leaves the renderer blank.
		GetComponent<SpriteRenderer>().sprite = collection.bg ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
