using UnityEngine;

public class MoveInCircle : MonoBehaviour {

    public float speed;
    public float radius;
    Vector3 pos;
    float angleX, angleY;
	// Use this for initialization
	void Start () {

        pos = transform.position;
        angleY = pos.y;
	}
	
	// Update is called once per frame
	void Update () 
    {
       
        angleY += speed * Mathf.PI / 5 * Time.deltaTime;
        angleX += speed * Mathf.PI / 5 * Time.deltaTime;
        pos.x = Mathf.Cos(angleY) * radius;
        pos.y = Mathf.Sin(angleY) * radius;

        transform.position = pos;
 
     }
}
