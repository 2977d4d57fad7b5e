using UnityEngine;

public class setRotationToZero : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs every frame so any rotation applied elsewhere is undone before rendering; moving it
		// to Start would reset only once.
		transform.eulerAngles = Vector3.zero;
	}
}
