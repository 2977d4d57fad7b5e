using UnityEngine;

/// <summary>
/// Moves back and forth along direction over targetDistance. With isSquare set it traces a square
/// instead, turning a quarter turn at each corner.
/// </summary>
public class ComeAndGo : MonoBehaviour {
    public float speed;
    public Vector3 direction;
    public float targetDistance;
    float position;
    /// <summary>
    /// Starts false, so the first frame steps backwards once, then position is at or below 0 and
    /// the direction flips.
    /// </summary>
    bool goUp; // if direction is up or down

    public bool isSquare;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	if(!isSquare)
              comeAndGo();
	else
            squareMovement();
	}

    void squareMovement()
    {
        position += speed * Time.deltaTime;
        transform.Translate(direction * speed * Time.deltaTime);
        if (position >= targetDistance)
        {
            // Exact comparison: the turn happens only when direction is a unit axis vector such as
            // (1,0,0). Any other direction keeps going straight.
            if (Mathf.Abs(direction.x) == 1)
            {
                // is moving to a direction +x or -x
                direction.y = -direction.x;
                // (1,0) turns to (0,-1), then (-1,0), then (0,1), then back to (1,0): a clockwise
                // square.
                direction.x = 0;
            }
            else if (Mathf.Abs(direction.y) == 1)
            {
                // is moving to a direction +y or -y
                direction.x = direction.y;
                direction.y = 0;
            }

            // Overshoot past targetDistance is dropped, so each side can run slightly longer than
            // targetDistance.
            position = 0;
           
        }
    }

    void comeAndGo()
    {
        if (goUp)
        {
            position += speed * Time.deltaTime;
            transform.Translate(direction * speed * Time.deltaTime);
            if (position >= targetDistance)
            {
                goUp = false;
            }
        }
        else
        {
            position -= speed * Time.deltaTime;
            transform.Translate(-direction * speed * Time.deltaTime);
            if (position <= 0)
            {
                goUp = true;
            }
        }
    }

}
