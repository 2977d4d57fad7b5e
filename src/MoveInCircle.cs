/*
 * Moves the object around a circle of the given radius centred on its starting position.
 */
using UnityEngine;

public class MoveInCircle : MonoBehaviour {

    public float speed;
    public float radius;
    Vector3 pos, center;
    float angleX, angleY;
	// Use this for initialization
	void Start () {

        pos = center = transform.position;
        angleY = pos.y;
	}
	
	// Update is called once per frame
	void Update () 
    {
       
        // The angle advances speed * PI / 5 radians per second; with speed 10 one full turn takes
        // one second.
        angleY += speed * Mathf.PI / 5 * Time.deltaTime;
        angleX += speed * Mathf.PI / 5 * Time.deltaTime;
        pos.x = center.x + Mathf.Cos(angleY) * radius;
        pos.y = center.y + Mathf.Sin(angleY) * radius;

        transform.position = pos;
 
     }
}
